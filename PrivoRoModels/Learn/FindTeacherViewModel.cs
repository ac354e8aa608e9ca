namespace PrivoRo.Models.Learn
{
    public class FindTeacherViewModel
    {
    }
}
