namespace PrivoRo.Models.Learn
{
    public class AdvancedLessonViewModel
    {
    }
}
