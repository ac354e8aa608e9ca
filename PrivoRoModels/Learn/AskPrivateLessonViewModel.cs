/*
 * Asks a teacher for a private lesson; categories, day preference and times are all sent as text.
 */
namespace PrivoRo.Models.Learn
{
    public class AskPrivateLessonViewModel
    {
        public long TeacherUserId { get; set; }
        public string CategoryIds { get; set; }
        public int ExpertiseId { get; set; }
        public string DayPreference { get; set; }
        public string TimeStart { get; set; }
        public string TimeEnd { get; set; }
        public string Message { get; set; }
    }
}
