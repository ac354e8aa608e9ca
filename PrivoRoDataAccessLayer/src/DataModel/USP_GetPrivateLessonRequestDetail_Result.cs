/*
 * Holds one private-lesson request: the nullable teacher user id, a category id held as a string,
 * an expertise id, a day preference as text, nullable start and end times, and a message.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetPrivateLessonRequestDetail_Result
    {
        public Nullable<long> TeacherUserId { get; set; }
        public string CategoryId { get; set; }
        public Nullable<int> ExpertiseId { get; set; }
        public string DayPreference { get; set; }
        public Nullable<int> TimeStart { get; set; }
        public Nullable<int> TimeEnd { get; set; }
        public string Message { get; set; }
    }
}
