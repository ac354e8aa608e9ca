namespace PrivoRo.Models.Learn
{
    public class CreateUpdateLessonViewModel
    {
    }
}
