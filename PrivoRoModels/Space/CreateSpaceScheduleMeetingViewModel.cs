/*
 * Request of ScheduleMeetingForSpace, answered with a long; contacts go in as ids, while
 * SpaceScheduleMeetingViewModel returns them as email and phone text.
 */
namespace PrivoRo.Models.Space
{
    public class CreateSpaceScheduleMeetingViewModel
    {
        public long SpaceId { get; set; }
        public string SpaceTitle { get; set; }
        public int ScheduleDate { get; set; }
        public int ScheduleTime { get; set; }
        public long EmailContactId { get; set; }
        public long PhoneContactId { get; set; }
        public string CompanyName { get; set; }
        public string Notes { get; set; }
    }
}
