namespace PrivoRo.Models.Learn
{
    public class FindTeacherFilterViewModel
    {
    }
}
