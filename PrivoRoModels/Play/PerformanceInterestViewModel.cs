namespace PrivoRo.Models.Play
{
    public class PerformanceInterestViewModel
    {
    }
}
