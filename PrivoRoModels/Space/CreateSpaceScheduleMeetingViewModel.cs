namespace PrivoRo.Models.Space
{
    public class CreateSpaceScheduleMeetingViewModel
    {
    }
}
