namespace PrivoRo.Models.Discuss
{
    public class TopicViewModel
    {
    }
}
