namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetMyPerformanceList_Result
    {
    }
}
