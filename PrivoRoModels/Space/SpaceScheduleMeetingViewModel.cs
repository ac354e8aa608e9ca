namespace PrivoRo.Models.Space
{
    public class SpaceScheduleMeetingViewModel
    {
    }
}
