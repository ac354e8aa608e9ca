namespace PrivoRo.Models.Learn
{
    public class CreateUpdateTeacherProfileViewModel
    {
    }
}
