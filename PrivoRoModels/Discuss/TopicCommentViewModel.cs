namespace PrivoRo.Models.Discuss
{
    public class TopicCommentViewModel
    {
    }
}
