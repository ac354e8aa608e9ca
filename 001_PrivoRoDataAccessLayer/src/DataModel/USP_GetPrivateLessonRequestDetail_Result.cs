namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetPrivateLessonRequestDetail_Result
    {
    }
}
