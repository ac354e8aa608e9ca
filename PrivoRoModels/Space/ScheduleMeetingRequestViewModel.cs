/*
 * Space and date for the two meeting time lookups, which each answer a List<int>.
 */
namespace PrivoRo.Models.Space
{
    public class ScheduleMeetingRequestViewModel
    {
        public long SpaceId { get; set; }
        public int SelectedDate { get; set; }
    }
}
