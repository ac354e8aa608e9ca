namespace PrivoRo.Models.Learn
{
    public class TaskLessonSeriesViewModel
    {
    }
}
