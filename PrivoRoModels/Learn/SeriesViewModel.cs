namespace PrivoRo.Models.Learn
{
    public class SeriesViewModel
    {
    }
}
