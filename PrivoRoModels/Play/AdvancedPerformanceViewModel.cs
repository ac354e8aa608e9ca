namespace PrivoRo.Models.Play
{
    public class AdvancedPerformanceViewModel
    {
    }
}
