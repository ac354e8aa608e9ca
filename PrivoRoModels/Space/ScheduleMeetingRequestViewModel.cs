namespace PrivoRo.Models.Space
{
    public class ScheduleMeetingRequestViewModel
    {
    }
}
