namespace PrivoRo.Models.Play
{
    public class ListPerformanceDetailViewModel
    {
    }
}
