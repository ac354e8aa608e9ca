namespace PrivoRo.Models.Learn
{
    public class TeacherLessonsRequestViewModel
    {
    }
}
