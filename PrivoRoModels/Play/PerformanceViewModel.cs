namespace PrivoRo.Models.Play
{
    public class PerformanceViewModel
    {
    }
}
