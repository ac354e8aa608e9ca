namespace PrivoRo.Models.Discuss
{
    public class AdvancedTopicViewModel
    {
    }
}
