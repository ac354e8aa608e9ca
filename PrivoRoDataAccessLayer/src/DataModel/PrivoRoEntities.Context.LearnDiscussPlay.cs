/*
 * Exposes a set of stored procedures as typed methods on the PrivoRoEntities context, running them
 * through the ObjectContext that this DbContext wraps. Each method turns its nullable inputs into
 * named ObjectParameter instances and passes them, in a fixed order, to
 * ObjectContext.ExecuteFunction. Methods that read rows return an ObjectResult of a matching
 * _Result type, and the others return the int that ExecuteFunction reports. Caller-supplied
 * ObjectParameter arguments are passed through unchanged so the procedure can write output values
 * into them. For row-returning calls, those output values are only filled in once the result has
 * been read to the end.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;

    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Runs USP_GetPrivateLessonRequestDetail for one user and request and returns its rows as
        /// USP_GetPrivateLessonRequestDetail_Result objects. The ObjectResult streams from the
        /// database and can be enumerated only once, so callers that need the rows twice must copy
        /// them into a list first.
        /// </summary>
        public virtual ObjectResult<USP_GetPrivateLessonRequestDetail_Result> USP_GetPrivateLessonRequestDetail(Nullable<long> userId, Nullable<long> requestId)
        {
            // A present value is sent as is: userId = 42 becomes UserId = 42. A missing value
            // becomes a parameter that only carries the type long, so the procedure receives a
            // typed NULL rather than the call failing for lack of a value. Every input in this
            // file follows the same pattern.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The parameter name must match the name declared on the mapped function import, so
            // renaming the string here without changing the model breaks the call.
            var requestIdParameter = requestId.HasValue ?
                new ObjectParameter("RequestId", requestId) :
                new ObjectParameter("RequestId", typeof(long));

            // The cast to IObjectContextAdapter reaches the ObjectContext underneath this
            // DbContext, which is the object that exposes ExecuteFunction. The parameters follow
            // the order of the function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetPrivateLessonRequestDetail_Result>("USP_GetPrivateLessonRequestDetail", userIdParameter, requestIdParameter);
        }

        /// <summary>
        /// Returns the rows of USP_GetTaskDetail for a user and a task. A null userId or taskId is
        /// still sent, as a NULL of type long.
        /// </summary>
        public virtual ObjectResult<USP_GetTaskDetail_Result> USP_GetTaskDetail(Nullable<long> userId, Nullable<long> taskId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // TaskId is typed long like UserId; a null taskId yields a NULL TaskId parameter
            // instead of being left out.
            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));

            // The generic overload materialises each row as a USP_GetTaskDetail_Result, matching
            // columns to that type's properties.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTaskDetail_Result>("USP_GetTaskDetail", userIdParameter, taskIdParameter);
        }

        /// <summary>
        /// Takes three identifiers, all sent as long, and returns the rows of
        /// USP_GetSeriesRequestStatusDetail. Any combination of them may be null; each null becomes
        /// a typed NULL.
        /// </summary>
        public virtual ObjectResult<USP_GetSeriesRequestStatusDetail_Result> USP_GetSeriesRequestStatusDetail(Nullable<long> userId, Nullable<long> seriesId, Nullable<long> userJoinedSeriesId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            // UserJoinedSeriesId is built the same way as SeriesId. The procedure receives both as
            // separate parameters.
            var userJoinedSeriesIdParameter = userJoinedSeriesId.HasValue ?
                new ObjectParameter("UserJoinedSeriesId", userJoinedSeriesId) :
                new ObjectParameter("UserJoinedSeriesId", typeof(long));

            // Three input parameters are passed in the same order as the method signature.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSeriesRequestStatusDetail_Result>("USP_GetSeriesRequestStatusDetail", userIdParameter, seriesIdParameter, userJoinedSeriesIdParameter);
        }

        /// <summary>
        /// Runs USP_RedeemBeats with three inputs and six output parameters that the caller creates
        /// and owns: result, notificationIds, notificationTypeId, beatsBalance, errorCode and
        /// errorText. After the call, the caller reads their Value properties. Each one's name and
        /// type must match the procedure's output parameter.
        /// </summary>
        public virtual int USP_RedeemBeats(Nullable<long> userId, string itemToPromote, Nullable<int> redeemBeatMasterId, ObjectParameter result, ObjectParameter notificationIds, ObjectParameter notificationTypeId, ObjectParameter beatsBalance, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Strings are tested against null rather than HasValue. An empty string is a value and
            // is sent as is, while null becomes a NULL of type string.
            var itemToPromoteParameter = itemToPromote != null ?
                new ObjectParameter("ItemToPromote", itemToPromote) :
                new ObjectParameter("ItemToPromote", typeof(string));

            // RedeemBeatMasterId is typed int, unlike the long identifiers elsewhere in this file,
            // so a null becomes a NULL int.
            var redeemBeatMasterIdParameter = redeemBeatMasterId.HasValue ?
                new ObjectParameter("RedeemBeatMasterId", redeemBeatMasterId) :
                new ObjectParameter("RedeemBeatMasterId", typeof(int));

            // The non-generic ExecuteFunction returns the affected-row count as an int, not a
            // procedure result. This procedure returns no rows, so its outputs come back only
            // through the six ObjectParameter arguments, which are filled once the call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_RedeemBeats", userIdParameter, itemToPromoteParameter, redeemBeatMasterIdParameter, result, notificationIds, notificationTypeId, beatsBalance, errorCode, errorText);
        }

        /// <summary>
        /// Runs USP_UpdateMessageSeen for a user and a NotificationToId. The return value is the
        /// row count that ExecuteFunction reports; no output parameters are involved.
        /// </summary>
        public virtual int USP_UpdateMessageSeen(Nullable<long> userId, Nullable<long> notificationToId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var notificationToIdParameter = notificationToId.HasValue ?
                new ObjectParameter("NotificationToId", notificationToId) :
                new ObjectParameter("NotificationToId", typeof(long));

            // Only the two inputs are passed, so the int count is the only feedback a caller gets
            // from this procedure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateMessageSeen", userIdParameter, notificationToIdParameter);
        }

        /// <summary>
        /// Runs USP_ChangePassword with the user id, the password string and the access token
        /// string as given. The caller-owned result and errorText parameters receive the
        /// procedure's outputs.
        /// </summary>
        public virtual int USP_ChangePassword(Nullable<long> userId, string password, string accessToken, ObjectParameter result, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The password and the access token are each sent as the string value received. A null
            // for either becomes a typed string NULL rather than an empty string.
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));

            var accessTokenParameter = accessToken != null ?
                new ObjectParameter("AccessToken", accessToken) :
                new ObjectParameter("AccessToken", typeof(string));

            // Inputs go first, then the caller's output parameters, in the order the function
            // import declares them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ChangePassword", userIdParameter, passwordParameter, accessTokenParameter, result, errorText);
        }

        /// <summary>
        /// Returns one page of USP_GetTopicCommentListForNotification rows, selected by user,
        /// topic, comment and pageIndex. The latestCount, pageSize and totalRecords outputs hold
        /// meaningful values only after the ObjectResult has been enumerated to the end or
        /// disposed, because the database sends them after the rows.
        /// </summary>
        public virtual ObjectResult<USP_GetTopicCommentListForNotification_Result> USP_GetTopicCommentListForNotification(Nullable<long> userId, Nullable<long> topicId, Nullable<long> commentId, Nullable<int> pageIndex, ObjectParameter latestCount, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            var commentIdParameter = commentId.HasValue ?
                new ObjectParameter("CommentId", commentId) :
                new ObjectParameter("CommentId", typeof(long));

            // PageIndex is typed int; a null pageIndex is sent as a NULL int and left for the
            // procedure to interpret.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The four inputs are followed by the three caller-owned outputs. The caller reads
            // latestCount, pageSize and totalRecords through their Value properties once the rows
            // have been consumed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTopicCommentListForNotification_Result>("USP_GetTopicCommentListForNotification", userIdParameter, topicIdParameter, commentIdParameter, pageIndexParameter, latestCount, pageSize, totalRecords);
        }

        /// <summary>
        /// Like USP_GetTopicCommentListForNotification without paging. It takes a user, topic and
        /// comment, returns USP_GetTopicLatestCommentList rows, and reports a single latestCount
        /// output.
        /// </summary>
        public virtual ObjectResult<USP_GetTopicLatestCommentList_Result> USP_GetTopicLatestCommentList(Nullable<long> userId, Nullable<long> topicId, Nullable<long> commentId, ObjectParameter latestCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            var commentIdParameter = commentId.HasValue ?
                new ObjectParameter("CommentId", commentId) :
                new ObjectParameter("CommentId", typeof(long));

            // latestCount is filled only after the returned rows have been read, so reading it
            // before enumerating the result gives no procedure value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTopicLatestCommentList_Result>("USP_GetTopicLatestCommentList", userIdParameter, topicIdParameter, commentIdParameter, latestCount);
        }

        /// <summary>
        /// Returns rows of USP_GetSeriesStudentListWithLatestCount filtered by user, series,
        /// joined-series id and an int status, with a latestCount output the caller reads after
        /// enumerating.
        /// </summary>
        public virtual ObjectResult<USP_GetSeriesStudentListWithLatestCount_Result> USP_GetSeriesStudentListWithLatestCount(Nullable<long> userId, Nullable<long> seriesId, Nullable<long> userJoinedSeriesId, Nullable<int> status, ObjectParameter latestCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            var userJoinedSeriesIdParameter = userJoinedSeriesId.HasValue ?
                new ObjectParameter("UserJoinedSeriesId", userJoinedSeriesId) :
                new ObjectParameter("UserJoinedSeriesId", typeof(long));

            // Status is typed int; a null status is still sent, as a NULL int, rather than being
            // omitted.
            var statusParameter = status.HasValue ?
                new ObjectParameter("Status", status) :
                new ObjectParameter("Status", typeof(int));

            // Four inputs and then latestCount, matching the order of the signature.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSeriesStudentListWithLatestCount_Result>("USP_GetSeriesStudentListWithLatestCount", userIdParameter, seriesIdParameter, userJoinedSeriesIdParameter, statusParameter, latestCount);
        }

        /// <summary>
        /// Runs USP_CreatePlay with nineteen inputs and three caller-owned outputs: playId,
        /// errorCode and errorText. Each input is wrapped the same way, a value when present and a
        /// typed NULL otherwise. The returned int is ExecuteFunction's row count; the caller reads
        /// playId and the error outputs for the procedure's own outcome.
        /// </summary>
        public virtual int USP_CreatePlay(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, string title, string playDescription, Nullable<int> startDateRange, Nullable<int> endDateRange, Nullable<int> startTime, Nullable<bool> isFreeEvent, Nullable<double> adultRateLowest, Nullable<double> adultRateHighest, Nullable<double> childRateLowrest, Nullable<double> childRateHighest, Nullable<long> emailContactDetailId, Nullable<long> phoneContactDetailId, Nullable<long> locationId, string bookingLink, string additionalInfo, string iPAddress, ObjectParameter playId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // ModuleType is int while ModuleId is long; each null falls back to a NULL of its own
            // type.
            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            // Title, PlayDescription, BookingLink, AdditionalInfo and IPAddress are strings and
            // use a null test. Empty strings pass through as values.
            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var playDescriptionParameter = playDescription != null ?
                new ObjectParameter("PlayDescription", playDescription) :
                new ObjectParameter("PlayDescription", typeof(string));

            // StartDateRange, EndDateRange and StartTime are all sent as int, so callers must
            // already have converted any dates or times into int values before this call.
            var startDateRangeParameter = startDateRange.HasValue ?
                new ObjectParameter("StartDateRange", startDateRange) :
                new ObjectParameter("StartDateRange", typeof(int));

            var endDateRangeParameter = endDateRange.HasValue ?
                new ObjectParameter("EndDateRange", endDateRange) :
                new ObjectParameter("EndDateRange", typeof(int));

            var startTimeParameter = startTime.HasValue ?
                new ObjectParameter("StartTime", startTime) :
                new ObjectParameter("StartTime", typeof(int));

            // IsFreeEvent is sent as bool when given; a null becomes a NULL bool, not false.
            var isFreeEventParameter = isFreeEvent.HasValue ?
                new ObjectParameter("IsFreeEvent", isFreeEvent) :
                new ObjectParameter("IsFreeEvent", typeof(bool));

            // The four rate arguments are sent as double. Each null rate becomes a NULL double
            // rather than zero, so "no value" and 0.0 reach the procedure as different inputs.
            var adultRateLowestParameter = adultRateLowest.HasValue ?
                new ObjectParameter("AdultRateLowest", adultRateLowest) :
                new ObjectParameter("AdultRateLowest", typeof(double));

            var adultRateHighestParameter = adultRateHighest.HasValue ?
                new ObjectParameter("AdultRateHighest", adultRateHighest) :
                new ObjectParameter("AdultRateHighest", typeof(double));

            var childRateLowrestParameter = childRateLowrest.HasValue ?
                new ObjectParameter("ChildRateLowrest", childRateLowrest) :
                new ObjectParameter("ChildRateLowrest", typeof(double));

            var childRateHighestParameter = childRateHighest.HasValue ?
                new ObjectParameter("ChildRateHighest", childRateHighest) :
                new ObjectParameter("ChildRateHighest", typeof(double));

            var emailContactDetailIdParameter = emailContactDetailId.HasValue ?
                new ObjectParameter("EmailContactDetailId", emailContactDetailId) :
                new ObjectParameter("EmailContactDetailId", typeof(long));

            var phoneContactDetailIdParameter = phoneContactDetailId.HasValue ?
                new ObjectParameter("PhoneContactDetailId", phoneContactDetailId) :
                new ObjectParameter("PhoneContactDetailId", typeof(long));

            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));

            var bookingLinkParameter = bookingLink != null ?
                new ObjectParameter("BookingLink", bookingLink) :
                new ObjectParameter("BookingLink", typeof(string));

            var additionalInfoParameter = additionalInfo != null ?
                new ObjectParameter("AdditionalInfo", additionalInfo) :
                new ObjectParameter("AdditionalInfo", typeof(string));

            // IPAddress is the last input; the caller's output parameters follow it in the call
            // below.
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The parameter list must match the function import in name and position. Adding or
            // reordering an argument here without changing the model makes the call fail.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreatePlay", userIdParameter, moduleTypeParameter, moduleIdParameter, titleParameter, playDescriptionParameter, startDateRangeParameter, endDateRangeParameter, startTimeParameter, isFreeEventParameter, adultRateLowestParameter, adultRateHighestParameter, childRateLowrestParameter, childRateHighestParameter, emailContactDetailIdParameter, phoneContactDetailIdParameter, locationIdParameter, bookingLinkParameter, additionalInfoParameter, iPAddressParameter, playId, errorCode, errorText);
        }

        /// <summary>
        /// Takes the same inputs as USP_CreatePlay plus a PlayId that selects the play to update.
        /// Outputs are result, errorCode and errorText instead of a new playId.
        /// </summary>
        public virtual int USP_UpdatePlay(Nullable<long> userId, Nullable<long> playId, Nullable<int> moduleType, Nullable<long> moduleId, string title, string playDescription, Nullable<int> startDateRange, Nullable<int> endDateRange, Nullable<int> startTime, Nullable<bool> isFreeEvent, Nullable<double> adultRateLowest, Nullable<double> adultRateHighest, Nullable<double> childRateLowrest, Nullable<double> childRateHighest, Nullable<long> emailContactDetailId, Nullable<long> phoneContactDetailId, Nullable<long> locationId, string bookingLink, string additionalInfo, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // PlayId comes second, after UserId, and this order is kept in the ExecuteFunction
            // call.
            var playIdParameter = playId.HasValue ?
                new ObjectParameter("PlayId", playId) :
                new ObjectParameter("PlayId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var playDescriptionParameter = playDescription != null ?
                new ObjectParameter("PlayDescription", playDescription) :
                new ObjectParameter("PlayDescription", typeof(string));

            var startDateRangeParameter = startDateRange.HasValue ?
                new ObjectParameter("StartDateRange", startDateRange) :
                new ObjectParameter("StartDateRange", typeof(int));

            var endDateRangeParameter = endDateRange.HasValue ?
                new ObjectParameter("EndDateRange", endDateRange) :
                new ObjectParameter("EndDateRange", typeof(int));

            var startTimeParameter = startTime.HasValue ?
                new ObjectParameter("StartTime", startTime) :
                new ObjectParameter("StartTime", typeof(int));

            var isFreeEventParameter = isFreeEvent.HasValue ?
                new ObjectParameter("IsFreeEvent", isFreeEvent) :
                new ObjectParameter("IsFreeEvent", typeof(bool));

            var adultRateLowestParameter = adultRateLowest.HasValue ?
                new ObjectParameter("AdultRateLowest", adultRateLowest) :
                new ObjectParameter("AdultRateLowest", typeof(double));

            var adultRateHighestParameter = adultRateHighest.HasValue ?
                new ObjectParameter("AdultRateHighest", adultRateHighest) :
                new ObjectParameter("AdultRateHighest", typeof(double));

            var childRateLowrestParameter = childRateLowrest.HasValue ?
                new ObjectParameter("ChildRateLowrest", childRateLowrest) :
                new ObjectParameter("ChildRateLowrest", typeof(double));

            var childRateHighestParameter = childRateHighest.HasValue ?
                new ObjectParameter("ChildRateHighest", childRateHighest) :
                new ObjectParameter("ChildRateHighest", typeof(double));

            var emailContactDetailIdParameter = emailContactDetailId.HasValue ?
                new ObjectParameter("EmailContactDetailId", emailContactDetailId) :
                new ObjectParameter("EmailContactDetailId", typeof(long));

            var phoneContactDetailIdParameter = phoneContactDetailId.HasValue ?
                new ObjectParameter("PhoneContactDetailId", phoneContactDetailId) :
                new ObjectParameter("PhoneContactDetailId", typeof(long));

            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));

            var bookingLinkParameter = bookingLink != null ?
                new ObjectParameter("BookingLink", bookingLink) :
                new ObjectParameter("BookingLink", typeof(string));

            var additionalInfoParameter = additionalInfo != null ?
                new ObjectParameter("AdditionalInfo", additionalInfo) :
                new ObjectParameter("AdditionalInfo", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // Twenty inputs followed by result, errorCode and errorText. The int returned is the
            // row count, and the procedure's outcome is read from result and errorCode.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdatePlay", userIdParameter, playIdParameter, moduleTypeParameter, moduleIdParameter, titleParameter, playDescriptionParameter, startDateRangeParameter, endDateRangeParameter, startTimeParameter, isFreeEventParameter, adultRateLowestParameter, adultRateHighestParameter, childRateLowrestParameter, childRateHighestParameter, emailContactDetailIdParameter, phoneContactDetailIdParameter, locationIdParameter, bookingLinkParameter, additionalInfoParameter, iPAddressParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Runs USP_DeletePlayDetail for a play and a user. Note that the argument order is playId
        /// first, unlike most methods here, which put userId first.
        /// </summary>
        public virtual int USP_DeletePlayDetail(Nullable<long> playId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // PlayId is built before UserId to match the procedure's declared parameter order.
            var playIdParameter = playId.HasValue ?
                new ObjectParameter("PlayId", playId) :
                new ObjectParameter("PlayId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The result, errorCode and errorText outputs are caller-owned and filled once the
            // call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeletePlayDetail", playIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Runs USP_UpdatePlayPublishInfo with a user, a play and an IsPublish flag, and returns
        /// ExecuteFunction's row count.
        /// </summary>
        public virtual int USP_UpdatePlayPublishInfo(Nullable<long> userId, Nullable<long> playId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ?
                new ObjectParameter("PlayId", playId) :
                new ObjectParameter("PlayId", typeof(long));

            // A null isPublish is sent as a NULL bool, which is distinct from false.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));

            // There are no output parameters here, so the int count is the only thing a caller
            // gets back.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdatePlayPublishInfo", userIdParameter, playIdParameter, isPublishParameter);
        }

        /// <summary>
        /// Returns USP_GetUserPlayList rows for a user and an optional play. The totalRecord and
        /// teacherProfileId outputs are filled only after the rows have been read to the end.
        /// </summary>
        public virtual ObjectResult<USP_GetUserPlayList_Result> USP_GetUserPlayList(Nullable<long> userId, Nullable<long> playId, ObjectParameter totalRecord, ObjectParameter teacherProfileId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ?
                new ObjectParameter("PlayId", playId) :
                new ObjectParameter("PlayId", typeof(long));

            // Inputs first, then totalRecord and teacherProfileId in that order, matching the
            // function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserPlayList_Result>("USP_GetUserPlayList", userIdParameter, playIdParameter, totalRecord, teacherProfileId);
        }

        /// <summary>
        /// Runs USP_GetListPermanceMasterDetail with a single user id input and returns its rows.
        /// The teacherProfileId and totalCount outputs come back through caller-owned parameters
        /// once the ObjectResult has been consumed.
        /// </summary>
        public virtual ObjectResult<USP_GetListPermanceMasterDetail_Result> USP_GetListPermanceMasterDetail(Nullable<long> userId, ObjectParameter teacherProfileId, ObjectParameter totalCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The single input is followed by the two outputs. A null userId still produces a
            // UserId parameter, typed long with no value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetListPermanceMasterDetail_Result>("USP_GetListPermanceMasterDetail", userIdParameter, teacherProfileId, totalCount);
        }
    }
}
