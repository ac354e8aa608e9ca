/*
 * Names one notification copy by its NotificationToId, the same id NotificationViewModel carries.
 */
namespace PrivoRo.Models.Notification
{
    public class NotificationSeenRequestViewModel
    {
        public long NotificationToId { get; set; }
    }
}
