using System;

namespace PrivoRo.DataAccessLayer.DataModel
{
    /// <summary>
    /// One notification row for its recipient. NotificationToId is the recipient's copy (what
    /// USP_UpdateMessageSeen marks); the sender columns are null for notices from the system.
    /// </summary>
    public partial class USP_GetUserNotificationList_Result
    {
        public long NotificationToId { get; set; }
        public long NotificationId { get; set; }
        public int NotificationTypeId { get; set; }
        public Nullable<int> ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Message { get; set; }
        public Nullable<long> FromUserId { get; set; }
        public string FromUserName { get; set; }
        public string FromUserProfilePicURL { get; set; }
        public bool IsSeen { get; set; }
        public int CreatedDate { get; set; }
    }
}
