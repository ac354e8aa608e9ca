namespace PrivoRo.Models.Learn
{
    public class TaskLessonSeriesStudentViewModel
    {
    }
}
