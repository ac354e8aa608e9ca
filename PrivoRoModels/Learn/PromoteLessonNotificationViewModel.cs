/*
 * Names a lesson, a series and a joined-series record for a lesson promotion notification.
 */
namespace PrivoRo.Models.Learn
{
    public class PromoteLessonNotificationViewModel
    {
        public long LessonId { get; set; }
        public long SeriesId { get; set; }
        public long UserJoinedSeriesId { get; set; }
    }
}
