namespace PrivoRo.Models.Learn
{
    public class AdvancedSeriesViewModel
    {
    }
}
