/*
 * Serves lesson, task, series-membership and calendar requests. Each method first checks the
 * request's authentication token with _UserBL and only then calls _LearnBL or _EventBL. When the
 * token check fails, every method returns Result 0 with a new error holding the token check's code
 * and text, and the business layer is never reached. Most methods return the business-layer
 * response as it comes back; the series request methods first stamp a fixed SeriesRequest value on
 * the request. GetUserProfileLessonList, GetSeriesStudentsWithRequestStatus,
 * GetPromoteLessonDetail and GetCalendarData each chain several business calls and repack the
 * paged results with PageIndex 1.
 */
using PrivoRo.BusinessLayer.Calender;
using PrivoRo.BusinessLayer.Learn;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using HttpMultipartParser;
using NLog;
using System;
using System.Collections.Generic;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        /// <summary>
        /// The token check's Result must be above zero to count as valid. On success, the task
        /// reply goes to _LearnBL together with the long value the token check returned and the
        /// value of GetClientAddress(), and the business response is returned as it is. The
        /// _Response built above is used only on the failure path.
        /// </summary>
        public CommonServiceResponse<bool> SubmitTask(CommonServiceRequestWithToken<TaskReplyViewModel> _Request)
        {
            logger.Info("CMService: SubmitTask");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                return _LearnBL.SubmitTask(_Request.RequestParam, _AuthTokenResponse.Result_value, GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                // A new error object is filled from the token check's code and text, because the
                // token response is typed on long while this method returns a bool response.
                _Response.Error_value = new CommonCustomError{ ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Joining, approving, rejecting, dropping and cancelling all go through
        /// _LearnBL.SeriesRequest. The public methods differ only in the SeriesRequest value they
        /// stamp on the request before the call.
        /// </summary>
        public CommonServiceResponse<SeriesRequestStatusViewModel> StudentJoiningRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesJoiningRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // This overwrites whatever RequestType the client sent, so the endpoint decides
                // the action. It changes the caller's RequestParam object itself, not a copy.
                _Request.RequestParam.RequestType = SeriesRequest.join;
                // The token check's long value is passed alongside the request, and the business
                // response, status or error, is returned directly.
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// This method uses the same token check and SeriesRequest hand-off as
        /// StudentJoiningRequest; only the stamped action differs.
        /// </summary>
        public CommonServiceResponse<SeriesRequestStatusViewModel> StudentApproveRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesApproveRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // With the approve action fixed here, the business layer cannot be reached through
                // this endpoint with any other RequestType.
                _Request.RequestParam.RequestType = SeriesRequest.approve;
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
	    public CommonServiceResponse<SeriesRequestStatusViewModel> StudentRejectRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesRejectRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // With the reject action fixed here, any RequestType the client sent is ignored.
                _Request.RequestParam.RequestType = SeriesRequest.reject;
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        public CommonServiceResponse<SeriesRequestStatusViewModel> StudentDroppedByTeacherRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesDroppedByTeacherRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // With removebyteacher fixed here, any RequestType the client sent is ignored.
                _Request.RequestParam.RequestType = SeriesRequest.removebyteacher;
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// This method follows the same token check and SeriesRequest hand-off as the methods
        /// above.
        /// </summary>
        public CommonServiceResponse<SeriesRequestStatusViewModel> SeriesDroppedByStudentRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesDroppedByStudentRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                _Request.RequestParam.RequestType = SeriesRequest.removebyteacher;
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        public CommonServiceResponse<SeriesRequestStatusViewModel> RemoveStudentSeriesRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request)
        {
            logger.Info("CMService: SeriesRequestRemoveRequest");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // With cancel fixed here, any RequestType the client sent is ignored.
                _Request.RequestParam.RequestType = SeriesRequest.cancel;
                return _LearnBL.SeriesRequest(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Builds a profile view for RequestParam.UserId from two first-page lists: lessons taught
        /// and lessons learned. The teaching call decides success. If it fails, Result is 0 with
        /// its error, and the learning call is never made. If only the learning call fails, Result
        /// stays 1 and LearingLessons is left unset.
        /// </summary>
        public CommonServiceResponse<UserProfileLessonViewModel> GetUserProfileLessonList(CommonServiceRequestWithToken<UserLessonDetailViewModel> _Request)
        {
            logger.Info("CMService: GetUserProfileLessonList");
            CommonServiceResponse<UserProfileLessonViewModel> _Response = new CommonServiceResponse<UserProfileLessonViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // Create listing request for teaching lessons
                CommonPagingFilterRequest<UserLessonDetailViewModel> _filterTeachingRequest=new CommonPagingFilterRequest<UserLessonDetailViewModel>();
                // Only page 1 is requested, and the request type carries no paging fields, so this
                // combined view cannot be paged. The page size comes back from the business layer
                // in RecordsPerPage.
                _filterTeachingRequest.PageIndex = 1;
                _filterTeachingRequest.Filter = new UserLessonDetailViewModel();
                _filterTeachingRequest.Filter.UserId = _Request.RequestParam.UserId;
                _filterTeachingRequest.Filter.Type = 1;// 1: Live librarys
        
                // The filter's UserId is taken from RequestParam, and the token check's value is
                // not passed to either list call.
                CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _TeachingLessonResponse = _LearnBL.GetUserTeachingLessonList(_filterTeachingRequest);            

                if (_TeachingLessonResponse.Result == 1)
                {
                    _Response.Result = 1;
                    
                    _Response.Result_value = new UserProfileLessonViewModel();
                    // The container is rebuilt with PageIndex fixed at 1 to match the request.
                    // RecordsPerPage, TotalRecords and SearchResult are taken from the business
                    // response.
                    _Response.Result_value.TeachingLessons = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                    _Response.Result_value.TeachingLessons.PageIndex = 1;
                    _Response.Result_value.TeachingLessons.RecordsPerPage = _TeachingLessonResponse.Result_value.RecordsPerPage;
                    _Response.Result_value.TeachingLessons.TotalRecords = _TeachingLessonResponse.Result_value.TotalRecords;
                    _Response.Result_value.TeachingLessons.SearchResult = new List<AdvancedLessonViewModel>();
                    _Response.Result_value.TeachingLessons.SearchResult = _TeachingLessonResponse.Result_value.SearchResult;

                    // The same filter object, still holding UserId, Type 1 and PageIndex 1, is
                    // reused for the learning list, so both lists are read with identical filter
                    // values.
                    CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> _LearningLessonsResponse = _LearnBL.GetUserLearningLessonList(_filterTeachingRequest);
                    if (_LearningLessonsResponse.Result == 1)
                    {
                        _Response.Result_value.LearingLessons = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                        _Response.Result_value.LearingLessons.PageIndex = 1;
                        _Response.Result_value.LearingLessons.RecordsPerPage = _LearningLessonsResponse.Result_value.RecordsPerPage;
                        _Response.Result_value.LearingLessons.TotalRecords = _LearningLessonsResponse.Result_value.TotalRecords;
                        _Response.Result_value.LearingLessons.SearchResult = new List<MyLessonViewModel>();
                        _Response.Result_value.LearingLessons.SearchResult = _LearningLessonsResponse.Result_value.SearchResult;
                    }

                }
                else
                {
                    // When the teaching list fails, its error is passed through and Result_value
                    // stays unset.
                    _Response.Result =0;
                    _Response.Error_value = new CommonCustomError();
                    _Response.Error_value= _TeachingLessonResponse.Error_value;
              
                }



                // This single return covers both the success case and the teaching-failure case.
                return _Response;
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Pass-through: the client's own paging filter reaches the business layer unchanged, and
        /// the token check's value is not forwarded.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserTeachingLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<UserLessonDetailViewModel>> _Request)
        {
            logger.Info("CMService: GetUserTeachingLessonList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                
                return _LearnBL.GetUserTeachingLessonList(_Request.RequestParam);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Page index, user id and any other filter fields except Type are forwarded exactly as the
        /// client sent them. The business response is returned directly.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetUserLearningLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<UserLessonDetailViewModel>> _Request)
        {
            logger.Info("CMService: GetUserTeachingLessonList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // Type is forced to 1 (live libraries) whatever the client sent. A missing Filter
                // is left to the data-access layer, which answers it.
                if (_Request.RequestParam.Filter != null)
                    _Request.RequestParam.Filter.Type = 1;// 1: Live librarys
                return _LearnBL.GetUserLearningLessonList(_Request.RequestParam);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// The task filter is passed along with the token check's long value. Whatever the business
        /// layer returns, including its own errors, reaches the caller unchanged.
        /// </summary>
        public CommonServiceResponse<TaskViewModel> GetTaskDetail(CommonServiceRequestWithToken<TaskFilterViewModel> _Request)
        {
            logger.Info("CMService: GetTaskDetail");
            CommonServiceResponse<TaskViewModel> _Response = new CommonServiceResponse<TaskViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                return _LearnBL.GetTaskDetail(_Request.RequestParam,_AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Combines two reads for one series: the status of the caller's own request, then the
        /// student lists. The status call decides success. If it fails, Result is 0 with its error
        /// and the list call is skipped. If only the list call fails, Result stays 1 and just
        /// SeriesRequestStatus is filled.
        /// </summary>
        public CommonServiceResponse<SeriesStudentResponseViewModel> GetSeriesStudentsWithRequestStatus(CommonServiceRequestWithToken<SeriesStudentsRequestViewModel> _Request)
        {
            logger.Info("CMService: GetSeriesStudentsWithRequestStatus");
            CommonServiceResponse<SeriesStudentResponseViewModel> _Response = new CommonServiceResponse<SeriesStudentResponseViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // Get user request status
                CommonServiceResponse<SeriesRequestStatusViewModel> _RequestStatusResponse = _LearnBL.GetStudentSeriesRequestStatus(_Request.RequestParam, _AuthTokenResponse.Result_value);

                if (_RequestStatusResponse.Result == 1)
                {
                    _Response.Result = 1;
                    _Response.Result_value = new SeriesStudentResponseViewModel();
                    _Response.Result_value.SeriesRequestStatus = new SeriesRequestStatusViewModel();
                    // The status model is taken from the business response as it is.
                    _Response.Result_value.SeriesRequestStatus = _RequestStatusResponse.Result_value;

                  
                    // A fresh paging filter asks for page 1 only, keyed by the SeriesId from the
                    // request; the client's own paging is not used.
                    CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _filterRequest = new CommonPagingFilterRequest<SeriesStudentsRequestViewModel>();
                    _filterRequest.PageIndex = 1;
                    _filterRequest.Filter = new SeriesStudentsRequestViewModel();
                    _filterRequest.Filter.SeriesId = _Request.RequestParam.SeriesId;
                    _filterRequest.Filter.UserJoinedSeriesId = _Request.RequestParam.UserJoinedSeriesId + 1;


                    // The list call receives the token check's long value alongside the filter.
                    CommonServiceResponse<SeriesStudentResponseViewModel> _SeriesStudentResponse =
                      _LearnBL.GetSeriesStudentList(_filterRequest, _AuthTokenResponse.Result_value);


                    // When this call fails, the three student groups stay unset while Result
                    // remains 1.
                    if (_SeriesStudentResponse.Result == 1)
                    {

                        // The business layer returns three groups: joined, pending and rejected
                        // students. Each is rebuilt with PageIndex 1 and keeps its own
                        // RecordsPerPage, TotalRecords and LatestCount.
                        _Response.Result_value.SeriestStudents = new CommonPagingResultContainer<List<SeriesStudentViewModel>>();
                        _Response.Result_value.SeriestStudents.PageIndex = 1;
                        _Response.Result_value.SeriestStudents.RecordsPerPage = _SeriesStudentResponse.Result_value.SeriestStudents.RecordsPerPage;
                        _Response.Result_value.SeriestStudents.TotalRecords = _SeriesStudentResponse.Result_value.SeriestStudents.TotalRecords;
                        _Response.Result_value.SeriestStudents.LatestCount = _SeriesStudentResponse.Result_value.SeriestStudents.LatestCount;
                        _Response.Result_value.SeriestStudents.SearchResult = _SeriesStudentResponse.Result_value.SeriestStudents.SearchResult; 

                        _Response.Result_value.SeriestPendingStudents = new CommonPagingResultContainer<List<SeriesStudentViewModel>>();
                        _Response.Result_value.SeriestPendingStudents.PageIndex = 1;
                        _Response.Result_value.SeriestPendingStudents.RecordsPerPage = _SeriesStudentResponse.Result_value.SeriestPendingStudents.RecordsPerPage;
                        _Response.Result_value.SeriestPendingStudents.TotalRecords = _SeriesStudentResponse.Result_value.SeriestPendingStudents.TotalRecords;
                        _Response.Result_value.SeriestPendingStudents.LatestCount = _SeriesStudentResponse.Result_value.SeriestPendingStudents.LatestCount;
                        _Response.Result_value.SeriestPendingStudents.SearchResult = _SeriesStudentResponse.Result_value.SeriestPendingStudents.SearchResult;

                        _Response.Result_value.SeriestRejectedStudents = new CommonPagingResultContainer<List<SeriesStudentViewModel>>();
                        _Response.Result_value.SeriestRejectedStudents.PageIndex = 1;
                        _Response.Result_value.SeriestRejectedStudents.RecordsPerPage = _SeriesStudentResponse.Result_value.SeriestRejectedStudents.RecordsPerPage;
                        _Response.Result_value.SeriestRejectedStudents.TotalRecords = _SeriesStudentResponse.Result_value.SeriestRejectedStudents.TotalRecords;
                        _Response.Result_value.SeriestRejectedStudents.LatestCount = _SeriesStudentResponse.Result_value.SeriestRejectedStudents.LatestCount;
                        _Response.Result_value.SeriestRejectedStudents.SearchResult = _SeriesStudentResponse.Result_value.SeriestRejectedStudents.SearchResult;
                    }


                }
                else
                {
                    // When the status call fails, its error is passed through and Result_value
                    // stays unset.
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError();
                    _Response.Error_value = _RequestStatusResponse.Error_value;

                }



                // This single return covers both the success case and the status-failure case.
                return _Response;

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        
        /// <summary>
        /// Loads a promoted lesson, then the teacher behind it. Unlike the other combining methods,
        /// a failure in the second step also sets Result to 0. Result_value still keeps the lesson
        /// detail already filled in, so callers must check Result before reading it.
        /// </summary>
        public CommonServiceResponse<PromoteLessonResponseViewModel> GetPromoteLessonDetail(CommonServiceRequestWithToken<PromoteLessonNotificationViewModel> _Request)
        {
            logger.Info("CMService: GetPromoteLessonDetail");
            CommonServiceResponse<PromoteLessonResponseViewModel> _Response = new CommonServiceResponse<PromoteLessonResponseViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // Get lesson detail
                CommonServiceResponse<MyLessonViewModel> _LessonDetailResponse = _LearnBL.GetPromoteLessonDetail(_Request.RequestParam, _AuthTokenResponse.Result_value);

                if (_LessonDetailResponse.Result == 1)
                {
                    _Response.Result = 1;
                    _Response.Result_value = new PromoteLessonResponseViewModel();
                    _Response.Result_value.LessonDetail = new MyLessonViewModel();
                    _Response.Result_value.LessonDetail = _LessonDetailResponse.Result_value;

                    logger.Info(_Response.Result_value.LessonDetail.TeacherId);
                    // A TeacherId of 0 is treated as having no teacher. Result becomes 0 with
                    // error 112, though LessonDetail remains set.
                    if (_Response.Result_value.LessonDetail.TeacherId != 0)
                    {

                        ModuleIdRequestModel _ModuleIdRequest = new ModuleIdRequestModel();
                        // The teacher lookup is addressed through ModuleId, which here carries the
                        // lesson's TeacherId. For example, a lesson with TeacherId 42 asks for
                        // module 42.
                        _ModuleIdRequest.ModuleId = _Response.Result_value.LessonDetail.TeacherId;
                        
                        // The token check's long value goes along with the module request.
                        CommonServiceResponse<FindTeacherViewModel> _TeacherDetailResponse = _LearnBL.GetLastVisitTeacherDetail(_ModuleIdRequest,_AuthTokenResponse.Result_value);

                        if (_TeacherDetailResponse.Result == 1)
                        {
                            _Response.Result_value.TeacherDetail = new FindTeacherViewModel();
                            _Response.Result_value.TeacherDetail = _TeacherDetailResponse.Result_value;
                        }
                        else
                        {
                            // When the teacher lookup fails, Result flips from 1 to 0 and the
                            // business error is passed through, while LessonDetail stays filled.
                            _Response.Result = 0;
                            _Response.Error_value = new CommonCustomError();
                            _Response.Error_value = _TeacherDetailResponse.Error_value;

                        }
                    }
                    else
                    {
                        _Response.Result = 0;
                        // Code 112 with the text "Data not found." is the only error this file
                        // builds itself; every other error is copied from a token check or a
                        // business call.
                        _Response.Error_value = new CommonCustomError() { ErrorCode = 112, ErrorText = "Data not found." };
                    }


                }
                else
                {
                    // When the lesson lookup fails, its error is passed through and no teacher
                    // lookup is attempted.
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError();
                    _Response.Error_value = _LessonDetailResponse.Error_value;

                }



                return _Response;
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Pass-through: the notification request and the token check's long value go to _LearnBL,
        /// and its response is returned directly.
        /// </summary>
        public CommonServiceResponse<MyLessonViewModel> GetSeriesRequestStatusDetail(CommonServiceRequestWithToken<PromoteLessonNotificationViewModel> _Request)
        {
            logger.Info("CMService: GetSeriesRequestStatusDetail");
            CommonServiceResponse<MyLessonViewModel> _Response = new CommonServiceResponse<MyLessonViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                return _LearnBL.GetSeriesRequestStatusDetail(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Builds the calendar screen from three GetMyEventList calls on one shared filter: Type 1
        /// (today), then 3 (upcoming), then 2 (earlier). All three ask for page 1 with the client's
        /// TodayDate. Only the today call decides success; a failed upcoming or earlier call leaves
        /// that container unset while Result stays 1. Unlike most methods here, both branches fall
        /// through to a single return at the end.
        /// </summary>
        public CommonServiceResponse<MyCalendarDataViewModel> GetCalendarData(CommonServiceRequestWithToken<CalendarRequestViewModel> _Request)
        {
            logger.Info("CMService: GetCalendarData");
            // TodayDate is logged before the token check, so it is logged even for requests whose
            // token is rejected.
            logger.Info(_Request.RequestParam.TodayDate);

            CommonServiceResponse < MyCalendarDataViewModel> _Response = new CommonServiceResponse<MyCalendarDataViewModel>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // Create listing request for events
                CommonPagingFilterRequest<CalendarRequestViewModel> _filterRequest = new CommonPagingFilterRequest<CalendarRequestViewModel>();
                // Only TodayDate is taken from the client. PageIndex and Type are set here, so any
                // paging or type the client sent is ignored.
                _filterRequest.PageIndex = 1;
                _filterRequest.Filter = new CalendarRequestViewModel();
                _filterRequest.Filter.Type = 1;// 1: Today Events
                _filterRequest.Filter.TodayDate = _Request.RequestParam.TodayDate;

                // _EventBL.GetMyEventList receives the token check's long value along with the
                // filter.
                CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> _TodayEventsResponse = _EventBL.GetMyEventList(_filterRequest,_AuthTokenResponse.Result_value);

                if (_TodayEventsResponse.Result == 1)
                {
                    _Response.Result = 1;

                    _Response.Result_value = new MyCalendarDataViewModel();
                    _Response.Result_value.TodayEvents = new CommonPagingResultContainer<List<EventViewModel>>();
                    // PageIndex is fixed at 1 to match the filter. The counts and list come from
                    // the today call's response.
                    _Response.Result_value.TodayEvents.PageIndex = 1;
                    _Response.Result_value.TodayEvents.RecordsPerPage = _TodayEventsResponse.Result_value.RecordsPerPage;
                    _Response.Result_value.TodayEvents.TotalRecords = _TodayEventsResponse.Result_value.TotalRecords;
                    _Response.Result_value.TodayEvents.SearchResult = new List<EventViewModel>();
                    _Response.Result_value.TodayEvents.SearchResult = _TodayEventsResponse.Result_value.SearchResult;

                    // The filter object is changed in place rather than rebuilt, so TodayDate and
                    // PageIndex carry over. The assignments and calls must stay interleaved in
                    // this order, because each call reads whatever Type holds at that moment.
                    _filterRequest.Filter.Type = 3;// Upcoming events
          
                    CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> _FinalRegEventResponse = _EventBL.GetMyEventList(_filterRequest, _AuthTokenResponse.Result_value);
                    if (_FinalRegEventResponse.Result == 1)
                    {
                        _Response.Result_value.UpcomingEvents = new CommonPagingResultContainer<List<EventViewModel>>();
                        _Response.Result_value.UpcomingEvents.PageIndex = 1;
                        _Response.Result_value.UpcomingEvents.RecordsPerPage = _FinalRegEventResponse.Result_value.RecordsPerPage;
                        _Response.Result_value.UpcomingEvents.TotalRecords = _FinalRegEventResponse.Result_value.TotalRecords;
                        _Response.Result_value.UpcomingEvents.SearchResult = new List<EventViewModel>();
                        _Response.Result_value.UpcomingEvents.SearchResult = _FinalRegEventResponse.Result_value.SearchResult;
                    }
                    // Type 2 is set last, and the filter is not used again after this call.
                    _filterRequest.Filter.Type = 2;// Earlier events
                   
                    CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> _EarlierEventResponse = _EventBL.GetMyEventList(_filterRequest, _AuthTokenResponse.Result_value);
                    if (_EarlierEventResponse.Result == 1)
                    {
                        _Response.Result_value.EarlierEvents = new CommonPagingResultContainer<List<EventViewModel>>();
                        _Response.Result_value.EarlierEvents.PageIndex = 1;
                        _Response.Result_value.EarlierEvents.RecordsPerPage = _EarlierEventResponse.Result_value.RecordsPerPage;
                        _Response.Result_value.EarlierEvents.TotalRecords = _EarlierEventResponse.Result_value.TotalRecords;
                        _Response.Result_value.EarlierEvents.SearchResult = new List<EventViewModel>();
                        _Response.Result_value.EarlierEvents.SearchResult = _EarlierEventResponse.Result_value.SearchResult;
                    }
                   

                }
                else
                {
                    // When the today call fails, its error is passed through, and neither the
                    // upcoming nor the earlier call is made.
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError();
                    _Response.Error_value = _TodayEventsResponse.Error_value;

                }
                 
            }
            else
            {
                // There is no early return here; execution continues to the shared return below.
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        /// <summary>
        /// Pass-through of the client's full paging filter, including its Type, TodayDate and
        /// PageIndex, unlike GetCalendarData, which fixes those values.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> GetMyEventList(CommonServiceRequestWithToken<CommonPagingFilterRequest<CalendarRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetMyEventList");
            CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>>();
            CommonServiceResponse<long> _AuthTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthTokenResponse.Result > 0)
            {
                // The business response replaces the locally created one, so on success nothing
                // built above reaches the caller.
                _Response =  _EventBL.GetMyEventList(_Request.RequestParam, _AuthTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthTokenResponse.Error_value.ErrorCode, ErrorText = _AuthTokenResponse.Error_value.ErrorText };
            }
            return _Response;
        }

    }
}
