namespace PrivoRo.Models.Learn
{
    public class TaskViewModel
    {
    }
}
