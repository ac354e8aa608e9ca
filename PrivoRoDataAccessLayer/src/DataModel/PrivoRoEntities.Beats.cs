namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// One page of the notifications sent to userId, newest first. notificationTypeId 0 or
        /// NULL lists every type; unseenOnly true leaves out those already seen. pageSize and
        /// totalRecords are filled after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetUserNotificationList_Result> USP_GetUserNotificationList(Nullable<long> userId, Nullable<int> notificationTypeId, Nullable<bool> unseenOnly, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var notificationTypeIdParameter = notificationTypeId.HasValue ?
                new ObjectParameter("NotificationTypeId", notificationTypeId) :
                new ObjectParameter("NotificationTypeId", typeof(int));
    
            var unseenOnlyParameter = unseenOnly.HasValue ?
                new ObjectParameter("UnseenOnly", unseenOnly) :
                new ObjectParameter("UnseenOnly", typeof(bool));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserNotificationList_Result>("USP_GetUserNotificationList", userIdParameter, notificationTypeIdParameter, unseenOnlyParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// The number of notifications sent to userId that are not yet seen, through unseenCount.
        /// </summary>
        public virtual int USP_GetUnseenNotificationCount(Nullable<long> userId, ObjectParameter unseenCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_GetUnseenNotificationCount", userIdParameter, unseenCount);
        }
    }
}
