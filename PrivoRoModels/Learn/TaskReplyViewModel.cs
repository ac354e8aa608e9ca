namespace PrivoRo.Models.Learn
{
    public class TaskReplyViewModel
    {
    }
}
