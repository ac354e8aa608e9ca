namespace PrivoRo.Models.User
{
    public class UserLessonDetailViewModel
    {
    }
}
