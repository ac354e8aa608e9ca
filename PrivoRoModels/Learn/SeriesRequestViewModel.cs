/*
 * Asks for an action on one student's series membership. RequestType picks the SeriesRequest
 * action, and the lesson, series, membership and student ids say where it applies.
 */
namespace PrivoRo.Models.Learn
{
    public class SeriesRequestViewModel
    {
        public long LessonId { get; set; }
        public long SeriesId { get; set; }
        public long StudentSeriesId { get; set; }
        public long StudentUserId { get; set; }
        public SeriesRequest RequestType { get; set; }
        public string DroppedMessage { get; set; }
    }
}
