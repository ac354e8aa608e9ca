namespace PrivoRo.Models.Learn
{
    public class TaskSeriesStudentViewModel
    {
    }
}
