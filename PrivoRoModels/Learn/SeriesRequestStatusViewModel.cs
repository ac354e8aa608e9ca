namespace PrivoRo.Models.Learn
{
    public class SeriesRequestStatusViewModel
    {
    }
}
