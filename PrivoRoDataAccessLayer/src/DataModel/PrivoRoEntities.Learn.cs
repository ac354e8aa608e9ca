/*
 * Wraps database stored procedures as typed methods on the Entity Framework context, so callers
 * can run them with plain C# values instead of building commands by hand. Each method turns its
 * nullable inputs into named ObjectParameter objects and hands them, along with any
 * ObjectParameter objects the caller supplied, to ObjectContext.ExecuteFunction. Methods that
 * change data return the int from the non-generic ExecuteFunction and report status through the
 * caller's output parameters. Methods that read data return an ObjectResult of a result type whose
 * properties receive the returned columns. No method keeps state between calls, so they can be
 * called in any order.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Closes a task assigned by the user, with a closing comment.
        /// </summary>
        public virtual int USP_CloseTask(Nullable<long> userId, Nullable<long> taskId, string comment, ObjectParameter result, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // A null input cannot be given a value, so the other branch builds a parameter from
            // the type alone, whose Value is null, and the procedure receives NULL. For example,
            // userId = 42 gives ObjectParameter("UserId", 42L), while userId = null gives
            // ObjectParameter("UserId", typeof(long)). The same two-branch pattern is used for
            // every input in this class, so a missing value is never turned into a default such as
            // 0.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));

            // Reference-type inputs are checked against null instead of HasValue. An empty comment
            // is not null, so it is sent as a real value, while only a null comment reaches the
            // procedure as NULL.
            var commentParameter = comment != null ?
                new ObjectParameter("Comment", comment) :
                new ObjectParameter("Comment", typeof(string));

            // The IObjectContextAdapter cast exposes the ObjectContext underlying this DbContext,
            // because DbContext does not offer ExecuteFunction itself. The non-generic overload
            // returns the number of rows affected rather than a result set. The caller builds
            // result, notificationId, errorCode and errorText and passes them through unchanged,
            // so the caller reads the procedure's outcome from their Value properties after the
            // call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CloseTask", userIdParameter, taskIdParameter, commentParameter, result, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Creates a task for the students in AssignToIds of a lesson series; SampleLinks is XML.
        /// </summary>
        public virtual int USP_CreateStudentTask(Nullable<long> userId, Nullable<long> lessonId, Nullable<long> seriesId, string assignToIds, string title, Nullable<int> startDate, Nullable<int> dueDate, string sampleLinks, string iPAddress, ObjectParameter result, ObjectParameter notificationIds, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Parameters are built in the same order as the method's arguments. Their name strings
            // are what tie each value to the procedure's parameter of that name, so renaming a
            // string here breaks the binding even if the C# argument name stays the same.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            // assignToIds is passed as a single string exactly as given. Nothing here splits,
            // trims or validates the ids, so the caller must build the string in whatever format
            // the procedure parses.
            var assignToIdsParameter = assignToIds != null ?
                new ObjectParameter("AssignToIds", assignToIds) :
                new ObjectParameter("AssignToIds", typeof(string));

            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            // startDate and dueDate are plain ints. This method does not check that dueDate comes
            // after startDate, so any such rule has to be enforced by the caller or by the
            // procedure.
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(int));

            var dueDateParameter = dueDate.HasValue ?
                new ObjectParameter("DueDate", dueDate) :
                new ObjectParameter("DueDate", typeof(int));

            // sampleLinks is sent as a raw string and is not parsed or checked as XML here.
            // Malformed content is only noticed, if at all, when the procedure reads it.
            var sampleLinksParameter = sampleLinks != null ?
                new ObjectParameter("SampleLinks", sampleLinks) :
                new ObjectParameter("SampleLinks", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // notificationIds is a caller-owned output parameter, so the caller reads the created
            // notification identifiers from its Value after the call, together with result,
            // errorCode and errorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateStudentTask", userIdParameter, lessonIdParameter, seriesIdParameter, assignToIdsParameter, titleParameter, startDateParameter, dueDateParameter, sampleLinksParameter, iPAddressParameter, result, notificationIds, errorCode, errorText);
        }

        /// <summary>
        /// Deletes a task created by the user.
        /// </summary>
        public virtual int USP_DeleteTask(Nullable<long> userId, Nullable<long> taskId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Only the acting user and the task id are sent. Which user may delete which task is
            // decided entirely by the procedure, and its verdict comes back through result,
            // errorCode and errorText.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));

            // The int returned here is the row count from ExecuteFunction. Success or failure
            // should be read from the output parameters, not inferred from this number.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteTask", userIdParameter, taskIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Lessons of the user with their series and students, for the create-task form.
        /// </summary>
        public virtual ObjectResult<USP_GetDetailsToCreateTask_Result> USP_GetDetailsToCreateTask(Nullable<long> userId)
        {
            // A null userId still produces a UserId parameter, whose value is NULL, so the
            // procedure is called even without a user.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The generic ExecuteFunction overload maps each returned column onto the property of
            // the same name in the result type. The returned ObjectResult streams rows from the
            // open reader and can be enumerated only once, so callers that need the rows twice
            // should materialize them first, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetDetailsToCreateTask_Result>("USP_GetDetailsToCreateTask", userIdParameter);
        }

        /// <summary>
        /// One page of teachers matching category, sub category and distance from a point.
        /// </summary>
        public virtual ObjectResult<USP_GetFindTeacherList_Result> USP_GetFindTeacherList(Nullable<long> userId, Nullable<int> categoryId, Nullable<int> subCategoryId, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));

            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(int));

            // Latitude and longitude are passed as decimals and are not range-checked here. If
            // either one is null, the procedure receives NULL for that coordinate instead of a
            // default of zero.
            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));

            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));

            // pageIndex is an input, while pageSize and totalRecords arrive as caller-built
            // ObjectParameter objects, so the procedure can report paging details back through
            // them.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // With an ObjectResult, EF fills output parameters such as pageSize and totalRecords
            // only after the result's reader has been fully read or disposed. Reading
            // totalRecords.Value before enumerating the rows will therefore not yet give the
            // procedure's count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindTeacherList_Result>("USP_GetFindTeacherList", userIdParameter, categoryIdParameter, subCategoryIdParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Detail of one teacher profile as seen by the user.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitTeacherDetail_Result> USP_GetLastVisitTeacherDetail(Nullable<long> userId, Nullable<long> teacherProfileId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Two ids are sent: userId, the viewer, and teacherProfileId, the profile being
            // viewed. Swapping them would compile without error because both are Nullable<long>.
            var teacherProfileIdParameter = teacherProfileId.HasValue ?
                new ObjectParameter("TeacherProfileId", teacherProfileId) :
                new ObjectParameter("TeacherProfileId", typeof(long));

            // The result is a single-use ObjectResult, so it should be enumerated once, for
            // example with FirstOrDefault, to read the detail row.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitTeacherDetail_Result>("USP_GetLastVisitTeacherDetail", userIdParameter, teacherProfileIdParameter);
        }

        /// <summary>
        /// Learn categories, each with its sub categories as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetLearnCategorySubCategory_Result> USP_GetLearnCategorySubCategory()
        {
            // This procedure takes no inputs, so ExecuteFunction is called with the function name
            // alone. Any XML column arrives as a string property on the result type and must be
            // parsed by the caller.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLearnCategorySubCategory_Result>("USP_GetLearnCategorySubCategory");
        }

        /// <summary>
        /// One page of lessons on which the user can redeem beats.
        /// </summary>
        public virtual ObjectResult<USP_GetLessonListForRedeemBeat_Result> USP_GetLessonListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // As in the other paged calls, only pageIndex is an input here. The caller's pageSize
            // and totalRecords objects are passed through untouched.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // pageSize and totalRecords become readable only after the returned rows have been
            // enumerated to the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLessonListForRedeemBeat_Result>("USP_GetLessonListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// One page of the tasks the user has listed (as teacher), filtered by status.
        /// </summary>
        public virtual ObjectResult<USP_GetListedTaskList_Result> USP_GetListedTaskList(Nullable<bool> isTeacher, Nullable<long> userId, Nullable<int> status, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // isTeacher is sent as a nullable bool. A null value becomes a NULL IsTeacher
            // parameter rather than false, so the procedure decides how to treat the missing flag.
            var isTeacherParameter = isTeacher.HasValue ?
                new ObjectParameter("IsTeacher", isTeacher) :
                new ObjectParameter("IsTeacher", typeof(bool));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // status is forwarded as a raw int. No mapping or range check happens here, so the
            // caller must pass the value the procedure expects.
            var statusParameter = status.HasValue ?
                new ObjectParameter("Status", status) :
                new ObjectParameter("Status", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The four inputs go to the procedure together with the caller's pageSize and
            // totalRecords objects. Those two objects carry their values back only after the
            // result is fully read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetListedTaskList_Result>("USP_GetListedTaskList", isTeacherParameter, userIdParameter, statusParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Detail of one of the user's lessons with series and media as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetManageLessonDetail_Result> USP_GetManageLessonDetail(Nullable<long> userId, Nullable<long> lessonId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Both the owner and the lesson are sent, so the procedure can limit the returned
            // detail to lessons belonging to userId.
            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            // Series and media arrive as XML string columns on the result type. The caller parses
            // them after reading the single-use result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetManageLessonDetail_Result>("USP_GetManageLessonDetail", userIdParameter, lessonIdParameter);
        }

        /// <summary>
        /// One page of the user's lessons, one row per series, of the given list type.
        /// </summary>
        public virtual ObjectResult<USP_GetMyLessonList_Result> USP_GetMyLessonList(Nullable<long> userId, Nullable<int> type, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // type is forwarded as a raw int that selects the kind of list. A null type reaches
            // the procedure as NULL.
            var typeParameter = type.HasValue ?
                new ObjectParameter("Type", type) :
                new ObjectParameter("Type", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Rows are streamed from the reader. pageSize and totalRecords are filled only once
            // that reader has been consumed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyLessonList_Result>("USP_GetMyLessonList", userIdParameter, typeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// One page of the tasks assigned to the user, filtered by status.
        /// </summary>
        public virtual ObjectResult<USP_GetMyTaskList_Result> USP_GetMyTaskList(Nullable<long> userId, Nullable<int> status, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // status filters the assigned tasks and is forwarded unchanged. A null value becomes
            // NULL, so the procedure decides how to treat a missing filter.
            var statusParameter = status.HasValue ?
                new ObjectParameter("Status", status) :
                new ObjectParameter("Status", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // This call shares its paging contract with the other list methods: read the rows
            // first, then the pageSize and totalRecords values.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyTaskList_Result>("USP_GetMyTaskList", userIdParameter, statusParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Detail of a promoted lesson with its series (and the user's request status) as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetPromoteLessonDetail_Result> USP_GetPromoteLessonDetail(Nullable<long> userId, Nullable<long> lessonId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // userId is sent along with the lesson so that the procedure can report this user's
            // own request status inside the returned XML.
            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            // The XML detail is returned as a string column on USP_GetPromoteLessonDetail_Result.
            // The result can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetPromoteLessonDetail_Result>("USP_GetPromoteLessonDetail", userIdParameter, lessonIdParameter);
        }

        /// <summary>
        /// Status of one student's join request for a series.
        /// </summary>
        public virtual ObjectResult<USP_GetStudentSeriesStatus_Result> USP_GetStudentSeriesStatus(Nullable<long> userId, Nullable<long> userJoinedSeriesId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // userJoinedSeriesId identifies the join request itself, not the series, and is sent
            // alongside the acting userId.
            var userJoinedSeriesIdParameter = userJoinedSeriesId.HasValue ?
                new ObjectParameter("UserJoinedSeriesId", userJoinedSeriesId) :
                new ObjectParameter("UserJoinedSeriesId", typeof(long));

            // Status columns from the procedure are mapped by name onto
            // USP_GetStudentSeriesStatus_Result and returned as a single-use result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetStudentSeriesStatus_Result>("USP_GetStudentSeriesStatus", userIdParameter, userJoinedSeriesIdParameter);
        }

        /// <summary>
        /// One page of a teacher's lessons of the given type, one row per series.
        /// </summary>
        public virtual ObjectResult<USP_GetTeacherLessonsDetail_Result> USP_GetTeacherLessonsDetail(Nullable<long> userId, Nullable<long> teacherUserId, Nullable<int> type, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // userId is the viewer and teacherUserId is the teacher whose lessons are listed. Both
            // are Nullable<long>, so mixing them up still compiles without error.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var teacherUserIdParameter = teacherUserId.HasValue ?
                new ObjectParameter("TeacherUserId", teacherUserId) :
                new ObjectParameter("TeacherUserId", typeof(long));

            // type is a raw int, the same kind of list selector used in USP_GetMyLessonList. It is
            // forwarded without any check.
            var typeParameter = type.HasValue ?
                new ObjectParameter("Type", type) :
                new ObjectParameter("Type", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Paging works the same way as in the other list calls: totalRecords is readable only
            // after the returned rows have been fully enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTeacherLessonsDetail_Result>("USP_GetTeacherLessonsDetail", userIdParameter, teacherUserIdParameter, typeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// The user's own teacher profile.
        /// </summary>
        public virtual ObjectResult<USP_GetTeacherProfile_Result> USP_GetTeacherProfile(Nullable<long> userId)
        {
            // Only the user id is sent. If it is null, the procedure is still called with a NULL
            // UserId.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The profile row is mapped onto USP_GetTeacherProfile_Result. Callers typically take
            // a single element from the single-use result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTeacherProfile_Result>("USP_GetTeacherProfile", userIdParameter);
        }

        /// <summary>
        /// One page of the user's lessons with series and media as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetUserLessonListWithMedia_Result> USP_GetUserLessonListWithMedia(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // pageIndex selects the page, while the page length comes back through the caller's
            // pageSize object rather than being chosen here.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Series and media come back as XML strings per row, and the paging outputs are set
            // only once the rows have been consumed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserLessonListWithMedia_Result>("USP_GetUserLessonListWithMedia", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// One page of the lessons a user teaches, with series and media as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetUserTeachingLessonList_Result> USP_GetUserTeachingLessonList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The same userId and pageIndex pair as in USP_GetUserLessonListWithMedia, but sent to
            // a different procedure.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // This is a single-use streamed result. Read all rows before reading pageSize.Value or
            // totalRecords.Value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserTeachingLessonList_Result>("USP_GetUserTeachingLessonList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Stores a request from the user to a teacher for a private lesson.
        /// </summary>
        public virtual int USP_InsertPrivateLessonRequestDetail(Nullable<long> userId, Nullable<long> teacherUserId, string categoryIds, Nullable<int> expertiseId, string dayPreference, string daysPreferences, Nullable<int> timeStart, Nullable<int> timeEnd, string message, Nullable<int> userTimeStamp, string iPAddress, ObjectParameter result, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // teacherUserId is the teacher receiving the request, while userId is the person
            // making it.
            var teacherUserIdParameter = teacherUserId.HasValue ?
                new ObjectParameter("TeacherUserId", teacherUserId) :
                new ObjectParameter("TeacherUserId", typeof(long));

            // categoryIds is passed as one string, as given, with no splitting or validation here.
            var categoryIdsParameter = categoryIds != null ?
                new ObjectParameter("CategoryIds", categoryIds) :
                new ObjectParameter("CategoryIds", typeof(string));

            var expertiseIdParameter = expertiseId.HasValue ?
                new ObjectParameter("ExpertiseId", expertiseId) :
                new ObjectParameter("ExpertiseId", typeof(int));

            var dayPreferenceParameter = dayPreference != null ?
                new ObjectParameter("DayPreference", dayPreference) :
                new ObjectParameter("DayPreference", typeof(string));

            // dayPreference and daysPreferences are two separate string parameters sent
            // independently. Either one can be null, and then reaches the procedure as NULL.
            var daysPreferencesParameter = daysPreferences != null ?
                new ObjectParameter("DaysPreferences", daysPreferences) :
                new ObjectParameter("DaysPreferences", typeof(string));

            // timeStart and timeEnd are plain ints forwarded unchanged. Nothing here checks that
            // timeEnd is later than timeStart.
            var timeStartParameter = timeStart.HasValue ?
                new ObjectParameter("TimeStart", timeStart) :
                new ObjectParameter("TimeStart", typeof(int));

            var timeEndParameter = timeEnd.HasValue ?
                new ObjectParameter("TimeEnd", timeEnd) :
                new ObjectParameter("TimeEnd", typeof(int));

            var messageParameter = message != null ?
                new ObjectParameter("Message", message) :
                new ObjectParameter("Message", typeof(string));

            // userTimeStamp is sent as the caller gives it. This method does not generate it or
            // compare it with any clock.
            var userTimeStampParameter = userTimeStamp.HasValue ?
                new ObjectParameter("UserTimeStamp", userTimeStamp) :
                new ObjectParameter("UserTimeStamp", typeof(int));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // Eleven inputs are followed by four caller-owned outputs. notificationId lets the
            // caller find the notification the procedure created, and result, errorCode and
            // errorText carry the outcome.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertPrivateLessonRequestDetail", userIdParameter, teacherUserIdParameter, categoryIdsParameter, expertiseIdParameter, dayPreferenceParameter, daysPreferencesParameter, timeStartParameter, timeEndParameter, messageParameter, userTimeStampParameter, iPAddressParameter, result, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Joins, approves, rejects, drops or cancels a student's series request (RequestType) and returns the request's new state.
        /// </summary>
        public virtual int USP_RequestForSeries(Nullable<long> userId, Nullable<long> lessonId, Nullable<long> seriesId, Nullable<long> studentSeriesId, Nullable<long> studentUserId, Nullable<int> requestType, string droppedMessage, ObjectParameter result, ObjectParameter notificationId, ObjectParameter userJoinedSeriesId, ObjectParameter status, ObjectParameter requestDate, ObjectParameter rejectedDate, ObjectParameter approvedDate, ObjectParameter droppedDate, ObjectParameter droppedBy, ObjectParameter droppedReason, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            // studentSeriesId and studentUserId identify the student side of the request,
            // alongside seriesId and lessonId. Which of them the procedure needs depends on
            // requestType.
            var studentSeriesIdParameter = studentSeriesId.HasValue ?
                new ObjectParameter("StudentSeriesId", studentSeriesId) :
                new ObjectParameter("StudentSeriesId", typeof(long));

            var studentUserIdParameter = studentUserId.HasValue ?
                new ObjectParameter("StudentUserId", studentUserId) :
                new ObjectParameter("StudentUserId", typeof(long));

            // requestType is a raw int that selects the action. No value is validated here, so an
            // unknown number reaches the procedure as is and its response comes back through
            // errorCode and errorText.
            var requestTypeParameter = requestType.HasValue ?
                new ObjectParameter("RequestType", requestType) :
                new ObjectParameter("RequestType", typeof(int));

            // droppedMessage is only a text input. A null value becomes NULL, and an empty string
            // is sent as an empty value.
            var droppedMessageParameter = droppedMessage != null ?
                new ObjectParameter("DroppedMessage", droppedMessage) :
                new ObjectParameter("DroppedMessage", typeof(string));

            // Seven inputs are followed by twelve caller-owned outputs, from result to errorText.
            // After the call the caller reads the updated request state, such as status,
            // approvedDate or droppedBy, from their Value properties, so each object must be
            // created with the name the procedure uses.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_RequestForSeries", userIdParameter, lessonIdParameter, seriesIdParameter, studentSeriesIdParameter, studentUserIdParameter, requestTypeParameter, droppedMessageParameter, result, notificationId, userJoinedSeriesId, status, requestDate, rejectedDate, approvedDate, droppedDate, droppedBy, droppedReason, errorCode, errorText);
        }

        /// <summary>
        /// Stores a student's reply to a task; SampleLinks is XML.
        /// </summary>
        public virtual int USP_SubmitTaskReply(Nullable<long> userId, Nullable<long> taskId, string comment, string sampleLinks, string iPAddress, ObjectParameter result, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));

            // comment and sampleLinks are independent strings. Either one may be null and then
            // reaches the procedure as NULL.
            var commentParameter = comment != null ?
                new ObjectParameter("Comment", comment) :
                new ObjectParameter("Comment", typeof(string));

            // sampleLinks is passed through as unparsed text, just as in USP_CreateStudentTask.
            var sampleLinksParameter = sampleLinks != null ?
                new ObjectParameter("SampleLinks", sampleLinks) :
                new ObjectParameter("SampleLinks", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The outcome and the id of any notification created are returned through the caller's
            // result, notificationId, errorCode and errorText objects.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SubmitTaskReply", userIdParameter, taskIdParameter, commentParameter, sampleLinksParameter, iPAddressParameter, result, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Publishes or unpublishes one of the user's lessons.
        /// </summary>
        public virtual int USP_UpdateLessonPublishInfo(Nullable<long> userId, Nullable<long> lessonId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            // isPublish carries three states. true and false are sent as values, while null is
            // sent as NULL rather than as false.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));

            // No output parameters are passed, so the int rows-affected value from ExecuteFunction
            // is the only feedback this method gives the caller.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateLessonPublishInfo", userIdParameter, lessonIdParameter, isPublishParameter);
        }

        /// <summary>
        /// Publishes or unpublishes one of the user's series.
        /// </summary>
        public virtual int USP_UpdateSeriesPublishInfo(Nullable<long> userId, Nullable<long> seriesId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            // Same three-state isPublish handling as for lessons, applied to a series.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));

            // Like the lesson variant, this call returns only the row count and takes no output
            // parameters for errors.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSeriesPublishInfo", userIdParameter, seriesIdParameter, isPublishParameter);
        }

        /// <summary>
        /// Updates a task created by the user; SampleLinks is XML.
        /// </summary>
        public virtual int USP_UpdateStudentTask(Nullable<long> userId, Nullable<long> taskId, Nullable<long> lessonId, Nullable<long> seriesId, Nullable<long> assignToId, string title, Nullable<int> startDate, Nullable<int> dueDate, string sampleLinks, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var taskIdParameter = taskId.HasValue ?
                new ObjectParameter("TaskId", taskId) :
                new ObjectParameter("TaskId", typeof(long));

            var lessonIdParameter = lessonId.HasValue ?
                new ObjectParameter("LessonId", lessonId) :
                new ObjectParameter("LessonId", typeof(long));

            var seriesIdParameter = seriesId.HasValue ?
                new ObjectParameter("SeriesId", seriesId) :
                new ObjectParameter("SeriesId", typeof(long));

            // Unlike USP_CreateStudentTask, which takes a string of assignee ids, this update
            // takes a single assignToId as a Nullable<long>.
            var assignToIdParameter = assignToId.HasValue ?
                new ObjectParameter("AssignToId", assignToId) :
                new ObjectParameter("AssignToId", typeof(long));

            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(int));

            var dueDateParameter = dueDate.HasValue ?
                new ObjectParameter("DueDate", dueDate) :
                new ObjectParameter("DueDate", typeof(int));

            var sampleLinksParameter = sampleLinks != null ?
                new ObjectParameter("SampleLinks", sampleLinks) :
                new ObjectParameter("SampleLinks", typeof(string));

            // Nine inputs are followed by result, errorCode and errorText. No notification id is
            // returned, unlike the create call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateStudentTask", userIdParameter, taskIdParameter, lessonIdParameter, seriesIdParameter, assignToIdParameter, titleParameter, startDateParameter, dueDateParameter, sampleLinksParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Updates the user's teacher profile; parameter names as in USP_CreateUserTeacherProfile.
        /// </summary>
        public virtual int USP_UpdateUserTeacherProfile(Nullable<long> teacherProfileId, Nullable<long> userId, string teacherName, string description, Nullable<int> teachingSince, string skillsXML, Nullable<int> expertiseTypeId, Nullable<long> emailId, Nullable<long> phoneNumberId, Nullable<bool> openForPrivateLesson, string iPAddress, Nullable<bool> isPicChanged, string profilePicURL, string profileImageURL_T, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // teacherProfileId and userId are both sent, so the procedure can match the profile
            // against its owner.
            var teacherProfileIdParameter = teacherProfileId.HasValue ?
                new ObjectParameter("TeacherProfileId", teacherProfileId) :
                new ObjectParameter("TeacherProfileId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var teacherNameParameter = teacherName != null ?
                new ObjectParameter("TeacherName", teacherName) :
                new ObjectParameter("TeacherName", typeof(string));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            var teachingSinceParameter = teachingSince.HasValue ?
                new ObjectParameter("TeachingSince", teachingSince) :
                new ObjectParameter("TeachingSince", typeof(int));

            // skillsXML is sent as raw text, and the XML is not checked here.
            var skillsXMLParameter = skillsXML != null ?
                new ObjectParameter("SkillsXML", skillsXML) :
                new ObjectParameter("SkillsXML", typeof(string));

            var expertiseTypeIdParameter = expertiseTypeId.HasValue ?
                new ObjectParameter("ExpertiseTypeId", expertiseTypeId) :
                new ObjectParameter("ExpertiseTypeId", typeof(int));

            // emailId and phoneNumberId are ids, not the address or number themselves.
            var emailIdParameter = emailId.HasValue ?
                new ObjectParameter("EmailId", emailId) :
                new ObjectParameter("EmailId", typeof(long));

            var phoneNumberIdParameter = phoneNumberId.HasValue ?
                new ObjectParameter("PhoneNumberId", phoneNumberId) :
                new ObjectParameter("PhoneNumberId", typeof(long));

            var openForPrivateLessonParameter = openForPrivateLesson.HasValue ?
                new ObjectParameter("OpenForPrivateLesson", openForPrivateLesson) :
                new ObjectParameter("OpenForPrivateLesson", typeof(bool));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // isPicChanged is sent alongside the two picture URLs. A null value becomes NULL
            // rather than false.
            var isPicChangedParameter = isPicChanged.HasValue ?
                new ObjectParameter("IsPicChanged", isPicChanged) :
                new ObjectParameter("IsPicChanged", typeof(bool));

            var profilePicURLParameter = profilePicURL != null ?
                new ObjectParameter("ProfilePicURL", profilePicURL) :
                new ObjectParameter("ProfilePicURL", typeof(string));

            // profileImageURL_T is a separate string from profilePicURL. Each is passed only if it
            // is non-null, and otherwise as NULL.
            var profileImageURL_TParameter = profileImageURL_T != null ?
                new ObjectParameter("ProfileImageURL_T", profileImageURL_T) :
                new ObjectParameter("ProfileImageURL_T", typeof(string));

            // Fourteen inputs are followed by the caller's result, errorCode and errorText
            // objects. The returned int is only the rows-affected count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateUserTeacherProfile", teacherProfileIdParameter, userIdParameter, teacherNameParameter, descriptionParameter, teachingSinceParameter, skillsXMLParameter, expertiseTypeIdParameter, emailIdParameter, phoneNumberIdParameter, openForPrivateLessonParameter, iPAddressParameter, isPicChangedParameter, profilePicURLParameter, profileImageURL_TParameter, result, errorCode, errorText);
        }
    }
}
