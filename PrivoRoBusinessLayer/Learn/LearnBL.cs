/*
 * Lessons, series, teacher profiles and tasks: most methods hand their arguments to the one
 * LearnDAL built in the constructor and return its CommonServiceResponse unchanged. The Validate
 * methods hold rules kept here rather than in the DAL: each returns an empty string when a request
 * passes and otherwise the message of the first rule it breaks, and none of them calls the DAL, so
 * CreateTeacherProfile, AddLesson and UpdateLesson store whatever they are given. AddSeries
 * validates by itself and answers error 102. GetSeriesStudentList makes three status-specific
 * copies of one paging request and joins the three pages into one response.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Learn;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;

namespace PrivoRo.BusinessLayer.Learn
{
    public class LearnBL
    {
        private LearnDAL _LearnDAL;

        public LearnBL()
        {
            _LearnDAL = new LearnDAL();
        }

        #region Category, teacher search

        /// <summary>
        /// The category tree is the same for every user; UserId is taken for the caller's sake only.
        /// </summary>
        public CommonServiceResponse<List<LearnCategoryViewModel>> GetLearnCategorySubCategoryList(long UserId)
        {
            return _LearnDAL.GetLearnCategorySubCategoryList();
        }

        public CommonServiceResponse<FindTeacherViewModel> GetLastVisitTeacherDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _LearnDAL.GetLastVisitTeacherDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> GetFindTeacherList(CommonPagingFilterRequest<FindTeacherFilterViewModel> _Request, long UserId)
        {
            // Teacher searches page through FindTeacherFilterViewModel, and the teacher's lessons
            // below through TeacherLessonsRequestViewModel.
            return _LearnDAL.GetFindTeacherList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetTeacherLessonList(CommonPagingFilterRequest<TeacherLessonsRequestViewModel> _Request, long UserId)
        {
            return _LearnDAL.GetTeacherLessonList(_Request, UserId);
        }

        /// <summary>
        /// The notification id the DAL assigns through the out parameter is dropped; callers get
        /// only the bool.
        /// </summary>
        public CommonServiceResponse<bool> AskForPrivateLesson(AskPrivateLessonViewModel _Request, long UserId, int UserTimeStamp, string IPAddress)
        {
            long _NotificationId;
            return _LearnDAL.AskForPrivateLesson(_Request, UserId, UserTimeStamp, IPAddress, out _NotificationId);
        }

        /// <summary>
        /// Unlike the other reads, the request here is a bare long, and UserTimeStamp is forwarded
        /// with it.
        /// </summary>
        public CommonServiceResponse<AskPrivateLessonViewModel> GetPrivateLessonRequestDetail(long _Request, long UserId, int UserTimeStamp)
        {
            return _LearnDAL.GetPrivateLessonRequestDetail(_Request, UserId, UserTimeStamp);
        }

        #endregion

        #region Teacher profile

        public CommonServiceResponse<TeacherProfileViewModel> GetTeacherProfileDetail(long UserId)
        {
            return _LearnDAL.GetTeacherProfileDetail(UserId);
        }

        /// <summary>
        /// Returns "" when the profile can be created, otherwise the reason it cannot.
        /// </summary>
        public string ValidateCreateTeacherProfileRequest(CreateUpdateTeacherProfileViewModel _Request)
        {
            // The checks run in a fixed order, so a request missing both name and expertise
            // reports the name first.
            if (_Request == null)
                return "Teacher profile detail is required.";
            if (string.IsNullOrWhiteSpace(_Request.TeacherName))
                return "Teacher name is required.";
            // ExpertiseId 0 or below fails; skills are checked only once the name and expertise
            // pass.
            if (_Request.ExpertiseId <= 0)
                return "Expertise is required.";
            // An empty string from ValidateSkills means the whole request passes.
            return ValidateSkills(_Request.Skills);
        }

        public string ValidateUpdateTeacherProfileRequest(CreateUpdateTeacherProfileViewModel _Request)
        {
            if (_Request == null)
                return "Teacher profile detail is required.";
            // Checks the id first, then every create rule: a request with TeacherProfileId 0 fails
            // here even if its name is missing too.
            if (_Request.TeacherProfileId <= 0)
                return "Teacher profile id is required.";
            return ValidateCreateTeacherProfileRequest(_Request);
        }

        public CommonServiceResponse<long> CreateTeacherProfile(CreateUpdateTeacherProfileViewModel _Request, long UserId)
        {
            return _LearnDAL.CreateTeacherProfile(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateTeacherProfile(CreateUpdateTeacherProfileViewModel _Request, long UserId)
        {
            return _LearnDAL.UpdateTeacherProfile(_Request, UserId);
        }

        #endregion

        #region Lesson, series

        /// <summary>
        /// A new lesson needs its name, category, level and group, and at least one valid series.
        /// </summary>
        public string ValidateAddLessonRequest(CreateUpdateLessonViewModel _Request)
        {
            // ValidateLessonDetail also covers a null request, so _Request is known to be non-null
            // below.
            string _Message = ValidateLessonDetail(_Request);
            if (_Message != string.Empty)
                return _Message;
            // Checked only after the lesson fields pass, so a lesson missing its name reports that
            // before any series problem.
            if (_Request.SeriesDetail == null || _Request.SeriesDetail.Count == 0)
                return "Series detail is required.";
            foreach (SeriesViewModel _Series in _Request.SeriesDetail)
            {
                // Stops at the first failing series: with two series where the first is valid and
                // the second ends before it starts, the date-order message is returned for the
                // second.
                _Message = ValidateSeriesDetail(_Series);
                if (_Message != string.Empty)
                    return _Message;
            }
            return string.Empty;
        }

        public string ValidateUpdateLessonRequest(CreateUpdateLessonViewModel _Request)
        {
            if (_Request == null)
                return "Lesson detail is required.";
            if (_Request.LessonId <= 0)
                return "Lesson id is required.";
            // Update checks the id and the lesson fields only; SeriesDetail is not looked at, so
            // an update may carry no series.
            return ValidateLessonDetail(_Request);
        }

        public CommonServiceResponse<long> AddLesson(CreateUpdateLessonViewModel _Request, long UserId)
        {
            return _LearnDAL.AddLesson(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateLesson(CreateUpdateLessonViewModel _Request, long UserId)
        {
            return _LearnDAL.UpdateLesson(_Request, UserId);
        }

        /// <summary>
        /// The service hands the series in unchecked, so it is validated here (error 102, as the
        /// service's own validations answer) before it is stored.
        /// </summary>
        public CommonServiceResponse<bool> AddSeries(SeriesViewModel _Request, long UserId, string IPAddress)
        {
            // A null request gets its message without calling ValidateSeriesDetail, and the
            // non-empty message then skips the LessionId read below, so a null request never
            // reaches _Request.LessionId.
            string _Message = _Request == null ? "Series detail is required." : ValidateSeriesDetail(_Request);
            // The lesson id is checked only after the series fields pass, so a series with no
            // start date and no lesson id reports the start date.
            if (_Message == string.Empty && _Request.LessionId <= 0)
                _Message = "Lesson id is required.";
            if (_Message != string.Empty)
            {
                // The error response is built here and the DAL is not called; Result 0 with
                // ErrorCode 102 matches what GetSeriesStudentList answers for a missing filter.
                return new CommonServiceResponse<bool>
                {
                    Result = 0,
                    Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = _Message }
                };
            }
            return _LearnDAL.AddSeries(_Request, UserId, IPAddress);
        }

        /// <summary>
        /// UpdateSeries gets no such check and goes straight to the DAL.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSeries(SeriesViewModel _Request, long UserId)
        {
            return _LearnDAL.UpdateSeries(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteLesson(ModuleIdRequestModel _Request, long UserId)
        {
            // Deletes and publish toggles for lessons and series take the same request types and
            // answer bool.
            return _LearnDAL.DeleteLesson(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteSeries(ModuleIdRequestModel _Request, long UserId)
        {
            return _LearnDAL.DeleteSeries(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakeLessonPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _LearnDAL.MakeLessonPublishUnPublish(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakeSeriesPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _LearnDAL.MakeSeriesPublishUnPublish(_Request, UserId);
        }

        public CommonServiceResponse<AdvancedLessonViewModel> GetManangeLessonDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _LearnDAL.GetManangeLessonDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _LearnDAL.GetUserLessonList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetLessonList_RedeemBeat(CommonPagingFilterRequest<int> _Request, long UserId)
        {
            return _LearnDAL.GetLessonList_RedeemBeat(_Request, UserId);
        }

        /// <summary>
        /// The teaching and learning lists take no UserId, so any user they concern can only come
        /// from the UserLessonDetailViewModel filter.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserTeachingLessonList(CommonPagingFilterRequest<UserLessonDetailViewModel> _Request)
        {
            return _LearnDAL.GetUserTeachingLessonList(_Request);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetUserLearningLessonList(CommonPagingFilterRequest<UserLessonDetailViewModel> _Request)
        {
            return _LearnDAL.GetUserLearningLessonList(_Request);
        }

        /// <summary>
        /// Type 1 lists the caller's active lessons, 2 all the others.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(CommonPagingFilterRequest<int> _Request, int Type, long UserId)
        {
            // Type is passed to the DAL beside the paging request, whose own filter is an int.
            return _LearnDAL.GetMyLessonList(_Request, Type, UserId);
        }

        /// <summary>
        /// This overload takes a string filter and no Type.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _LearnDAL.GetMyLessonList(_Request, UserId);
        }

        /// <summary>
        /// This and GetSeriesRequestStatusDetail both take a PromoteLessonNotificationViewModel and
        /// return one MyLessonViewModel.
        /// </summary>
        public CommonServiceResponse<MyLessonViewModel> GetPromoteLessonDetail(PromoteLessonNotificationViewModel _Request, long UserId)
        {
            return _LearnDAL.GetPromoteLessonDetail(_Request, UserId);
        }

        #endregion

        #region Series students

        public CommonServiceResponse<SeriesRequestStatusViewModel> SeriesRequest(SeriesRequestViewModel _Request, long UserId)
        {
            long _NotificationId;
            // The out notification id is discarded; the caller gets only the request status.
            return _LearnDAL.SeriesRequest(_Request, UserId, out _NotificationId);
        }

        public CommonServiceResponse<SeriesRequestStatusViewModel> GetStudentSeriesRequestStatus(SeriesStudentsRequestViewModel _Request, long UserId)
        {
            return _LearnDAL.GetStudentSeriesRequestStatus(_Request, UserId);
        }

        public CommonServiceResponse<MyLessonViewModel> GetSeriesRequestStatusDetail(PromoteLessonNotificationViewModel _Request, long UserId)
        {
            return _LearnDAL.GetSeriesRequestStatusDetail(_Request, UserId);
        }

        /// <summary>
        /// One page of a series' students in the status the filter names.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> GetSeriesStudentPagingList(CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _Request, long UserId)
        {
            // Passes the caller's request as is, unlike GetSeriesStudentList, which overrides
            // Filter.Status for each group.
            return _LearnDAL.GetSeriesStudentList(_Request, UserId);
        }

        /// <summary>
        /// The series' students in three groups, each read with the filter's status set to the
        /// state a joining request is in: approved (joined), requested (pending) and rejected.
        /// Succeeds only when all three are read.
        /// </summary>
        public CommonServiceResponse<SeriesStudentResponseViewModel> GetSeriesStudentList(CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _Request, long UserId)
        {
            CommonServiceResponse<SeriesStudentResponseViewModel> _Response = new CommonServiceResponse<SeriesStudentResponseViewModel>();
            // Checked here because GetSeriesStudentsByStatus reads the fields of _Request.Filter
            // without a null check of its own.
            if (_Request == null || _Request.Filter == null)
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = "Series id is required." };
                return _Response;
            }

            // Groups are read in order approved, requested, rejected; a failure stops the rest, so
            // if the second read fails the third DAL call is never made.
            CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> _Joined = GetSeriesStudentsByStatus(_Request, (int)PrivoRo.Models.Learn.SeriesRequest.approve, UserId);
            // Success here means Result exactly 1, stricter than the Result > 0 checks in BeatsBL
            // and BookingBL.
            if (_Joined.Result != 1)
                return Failed(_Joined.Error_value);
            CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> _Pending = GetSeriesStudentsByStatus(_Request, (int)PrivoRo.Models.Learn.SeriesRequest.join, UserId);
            if (_Pending.Result != 1)
                return Failed(_Pending.Error_value);
            CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> _Rejected = GetSeriesStudentsByStatus(_Request, (int)PrivoRo.Models.Learn.SeriesRequest.reject, UserId);
            if (_Rejected.Result != 1)
                return Failed(_Rejected.Error_value);

            _Response.Result = 1;
            // Each group is asked for the same page, for example page 2 of size 10 of each status,
            // and each group's paging container is kept as the DAL returned it.
            _Response.Result_value = new SeriesStudentResponseViewModel
            {
                SeriestStudents = _Joined.Result_value,
                SeriestPendingStudents = _Pending.Result_value,
                SeriestRejectedStudents = _Rejected.Result_value
            };
            return _Response;
        }

        #endregion

        #region Tasks

        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetListedTaskList(CommonPagingFilterRequest<TaskFilterViewModel> _Request, long UserId)
        {
            return _LearnDAL.GetListedTaskList(_Request, UserId);
        }

        public CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> GetDetailsForCreateTask(long UserId)
        {
            // Takes only the user id and returns a flat list, not a paged one.
            return _LearnDAL.GetDetailsForCreateTask(UserId);
        }

        /// <summary>
        /// ListTask's out parameter is a string of notification ids, which is dropped here.
        /// </summary>
        public CommonServiceResponse<bool> ListTask(TaskBasicViewModel _Request, long UserId, string IPAddress)
        {
            string _NotificationIds;
            return _LearnDAL.ListTask(_Request, UserId, IPAddress, out _NotificationIds);
        }

        public CommonServiceResponse<bool> UpdateTask(TaskBasicViewModel _Request, long UserId)
        {
            return _LearnDAL.UpdateTask(_Request, UserId);
        }

        public CommonServiceResponse<bool> CloseTask(TaskReplyViewModel _Request, long UserId)
        {
            long _NotificationId;
            // The out id from closing or submitting a task is discarded, as in the other calls
            // here that produce notifications.
            return _LearnDAL.CloseTask(_Request, UserId, out _NotificationId);
        }

        public CommonServiceResponse<bool> DeleteTask(ModuleIdRequestModel _Request, long UserId)
        {
            return _LearnDAL.DeleteTask(_Request, UserId);
        }

        public CommonServiceResponse<bool> SubmitTask(TaskReplyViewModel _Request, long UserId, string IPAddress)
        {
            long _NotificationId;
            return _LearnDAL.SubmitTask(_Request, UserId, IPAddress, out _NotificationId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetMyTaskList(CommonPagingFilterRequest<TaskFilterViewModel> _Request, long UserId)
        {
            return _LearnDAL.GetMyTaskList(_Request, UserId);
        }

        /// <summary>
        /// Takes a TaskFilterViewModel directly rather than a paging request.
        /// </summary>
        public CommonServiceResponse<TaskViewModel> GetTaskDetail(TaskFilterViewModel _Request, long UserId)
        {
            return _LearnDAL.GetTaskDetail(_Request, UserId);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by the add and update lesson checks; returns the first missing field in the order
        /// name, category, level, group.
        /// </summary>
        private string ValidateLessonDetail(CreateUpdateLessonViewModel _Request)
        {
            if (_Request == null)
                return "Lesson detail is required.";
            if (string.IsNullOrWhiteSpace(_Request.LessonName))
                return "Lesson name is required.";
            // Each id must be above 0, so 0 counts as not chosen.
            if (_Request.CategoryId <= 0)
                return "Category is required.";
            if (_Request.LevelId <= 0)
                return "Level is required.";
            if (_Request.GroupId <= 0)
                return "Group is required.";
            return string.Empty;
        }

        private string ValidateSeriesDetail(SeriesViewModel _Series)
        {
            if (_Series == null)
                return "Series detail is required.";
            // Dates are only required to be positive; 0 or below counts as missing.
            if (_Series.StartDate <= 0)
                return "Series start date is required.";
            if (_Series.EndDate <= 0)
                return "Series end date is required.";
            // Equal dates pass, so a series may start and end on the same value; StartDate 5 with
            // EndDate 4 fails here.
            if (_Series.EndDate < _Series.StartDate)
                return "Series end date can not be before its start date.";
            // Unlike the dates, equal timings fail: TimingFrom 10 with TimingEnd 10 is rejected,
            // as is any end below the start, all under the "required" message.
            if (_Series.TimingEnd <= _Series.TimingFrom)
                return "Series timing is required.";
            return string.Empty;
        }

        private string ValidateSkills(List<TeacherSkillViewModel> _Skills)
        {
            // A null or empty list passes; skills are optional, but each one given must name a
            // category above 0.
            if (_Skills != null)
            {
                foreach (TeacherSkillViewModel _Skill in _Skills)
                {
                    // A null entry fails with the same message as a bad category.
                    if (_Skill == null || _Skill.CategoryId <= 0)
                        return "Skill category is required.";
                }
            }
            return string.Empty;
        }

        private CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> GetSeriesStudentsByStatus(CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _Request, int Status, long UserId)
        {
            // Only PageIndex, PageSize, SeriesId and UserJoinedSeriesId are copied; Status is set
            // from the argument, and the caller's own Filter.Status is neither read nor changed.
            CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _StatusRequest = new CommonPagingFilterRequest<SeriesStudentsRequestViewModel>
            {
                PageIndex = _Request.PageIndex,
                PageSize = _Request.PageSize,
                Filter = new SeriesStudentsRequestViewModel
                {
                    SeriesId = _Request.Filter.SeriesId,
                    UserJoinedSeriesId = _Request.Filter.UserJoinedSeriesId,
                    Status = Status
                }
            };
            return _LearnDAL.GetSeriesStudentList(_StatusRequest, UserId);
        }

        /// <summary>
        /// Carries the failing group's error to the caller with Result 0 and no value.
        /// </summary>
        private static CommonServiceResponse<SeriesStudentResponseViewModel> Failed(CommonCustomError _Error)
        {
            return new CommonServiceResponse<SeriesStudentResponseViewModel> { Result = 0, Error_value = _Error };
        }

        #endregion
    }
}
