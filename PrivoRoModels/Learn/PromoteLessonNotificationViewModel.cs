namespace PrivoRo.Models.Learn
{
    public class PromoteLessonNotificationViewModel
    {
    }
}
