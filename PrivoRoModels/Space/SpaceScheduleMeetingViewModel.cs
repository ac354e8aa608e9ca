namespace PrivoRo.Models.Space
{
    /// <summary>
    /// A meeting scheduled at a space, as the procedures return it in XML (times are unix times).
    /// </summary>
    public class SpaceScheduleMeetingViewModel
    {
        public long ScheduleMeetingId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public int ScheduleDate { get; set; }
        public int ScheduleTime { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string CompanyName { get; set; }
        public string Notes { get; set; }
    }
}
