namespace PrivoRo.Models.Learn
{
    public class MyLessonViewModel
    {
    }
}
