namespace PrivoRo.Models.Learn
{
    public class AskPrivateLessonViewModel
    {
    }
}
