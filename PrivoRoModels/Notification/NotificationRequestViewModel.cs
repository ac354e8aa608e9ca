namespace PrivoRo.Models.Notification
{
    /// <summary>
    /// Filter of the notification list: NotificationTypeId 0 lists every type.
    /// </summary>
    public class NotificationRequestViewModel
    {
        public int NotificationTypeId { get; set; }
        public bool UnseenOnly { get; set; }
    }
}
