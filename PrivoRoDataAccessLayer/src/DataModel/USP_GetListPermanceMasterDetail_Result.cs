namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetListPermanceMasterDetail_Result
    {
    }
}
