namespace PrivoRo.Models.Learn
{
    public class TaskBasicViewModel
    {
    }
}
