namespace PrivoRo.Models.Learn
{
    public class TeacherLocationViewModel
    {
    }
}
