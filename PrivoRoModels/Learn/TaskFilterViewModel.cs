namespace PrivoRo.Models.Learn
{
    public class TaskFilterViewModel
    {
    }
}
