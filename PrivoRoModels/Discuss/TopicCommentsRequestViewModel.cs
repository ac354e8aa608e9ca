namespace PrivoRo.Models.Discuss
{
    public class TopicCommentsRequestViewModel
    {
    }
}
