namespace PrivoRo.Models.Learn
{
    public class SeriesStudentViewModel
    {
    }
}
