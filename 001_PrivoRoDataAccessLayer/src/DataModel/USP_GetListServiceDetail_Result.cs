namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetListServiceDetail_Result
    {
    }
}
