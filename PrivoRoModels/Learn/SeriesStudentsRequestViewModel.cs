namespace PrivoRo.Models.Learn
{
    public class SeriesStudentsRequestViewModel
    {
    }
}
