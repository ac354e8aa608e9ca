/*
 * Row type for USP_GetDetailsToCreateTask; SeriesList holds the series as a single string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetDetailsToCreateTask_Result
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public string SeriesList { get; set; }
    }
}
