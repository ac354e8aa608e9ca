namespace PrivoRo.Models.Learn
{
    public class TeacherProfileViewModel
    {
    }
}
