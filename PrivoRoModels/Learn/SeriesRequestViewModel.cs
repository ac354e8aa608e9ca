namespace PrivoRo.Models.Learn
{
    public class SeriesRequestViewModel
    {
    }
}
