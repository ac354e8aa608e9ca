namespace PrivoRo.Models.Notification
{
    /// <summary>
    /// One notification as its recipient sees it. NotificationToId identifies the recipient's
    /// copy and is what UpdateNotificationMessageSeen takes.
    /// </summary>
    public class NotificationViewModel
    {
        public long NotificationToId { get; set; }
        public long NotificationId { get; set; }
        public int NotificationTypeId { get; set; }
        public int ModuleType { get; set; }
        public long ModuleId { get; set; }
        public string Message { get; set; }
        public long FromUserId { get; set; }
        public string FromUserName { get; set; }
        public string FromUserProfilePic { get; set; }
        public bool IsSeen { get; set; }
        public int CreatedDate { get; set; }
    }
}
