/*
 * Serves user lookup, beats payments and passbook, notifications and learn-module operations, and
 * each one first validates the request's AuthenticationToken through
 * _UserBL.IsAuthenticationTokenValid. When that check returns a Result above zero, the long in its
 * Result_value is passed with the request parameters to _UserBL, _BeatsBL or _LearnBL, and most
 * operations return that business-layer response unchanged. When the check fails, a fresh response
 * is returned with Result 0 and a new CommonCustomError that copies the check's code and text, so
 * callers see the token error rather than an operation error. A few operations instead build one
 * response from several business-layer calls. They set up first-page paging filters themselves and
 * reuse one filter object between calls, so the order of their changes to that object matters.
 */
using PrivoRo.BusinessLayer.Beats;
using PrivoRo.BusinessLayer.Common;
using PrivoRo.BusinessLayer.User;
using PrivoRo.BusinessLayer.Learn;
using PrivoRo.Models;
using PrivoRo.Models.Beats;
using PrivoRo.Models.User;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using PrivoRo.Models.Common;
using PrivoRo.Services;
using System.Net.Http;
using HttpMultipartParser;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Notification;
using System.Net.Http.Headers;
using System.Web;
using NLog;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        #region User
        /// <summary>
        /// On a valid token the business-layer response is returned as it is. The token check is
        /// the only gate applied here, and RequestParam is forwarded without inspection.
        /// </summary>
        public CommonServiceResponse<UserViewModel> GetUserInfoForBeatsExchangeByCode(CommonServiceRequestWithToken<BeatsExchangeUserDetailViewModel> _Request)
        {
            CommonServiceResponse<UserViewModel> _Response = new CommonServiceResponse<UserViewModel>();

            // A Result above zero is the only success test, so any zero or negative Result goes to
            // the error branch.
            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                
                // The long in _Res.Result_value is the second argument to the business-layer calls
                // in this class. The identity an operation acts on therefore comes from the token,
                // not from the request body.
                return _UserBL.GetUserInfoForBeatsExchangeByCode(_Request.RequestParam, _Res.Result_value);
            }
            else
            {
                _Response.Result = 0;
                // A new CommonCustomError is built by copying ErrorCode and ErrorText one field at
                // a time instead of reusing _Res.Error_value. For example, a check that returns
                // code 5 gives a response with Result 0, that same code 5 and its text.
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
              
            }


        }
        #endregion

        #region "Beats Passbook"

        /// <summary>
        /// Forwards the BeatsExchangeViewModel to _BeatsBL.PayBeats. The float value and any
        /// success or failure come entirely from that call.
        /// </summary>
        public CommonServiceResponse<float> PayBeats(CommonServiceRequestWithToken<BeatsExchangeViewModel> _Request)
        {
            CommonServiceResponse<float> _Response = new CommonServiceResponse<float>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _BeatsBL.PayBeats(_Request.RequestParam, _Res.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
                
            }
        }

        /// <summary>
        /// Passes the caller's paging filter straight through. The int Filter selects which
        /// passbook entries are listed, and GetBeatPassbookFrontDetail uses 2 and 1 for the earned
        /// and spent lists.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetBeatPassbookDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _BeatsBL.GetBeatPassbookDetail(_Request.RequestParam, _Res.Result_value); ;
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;

            }

        }

        /// <summary>
        /// Builds a summary in three steps for the token's long value: totals first, then the first
        /// page of earned entries, then the first page of spent entries. The string RequestParam is
        /// not read.
        /// </summary>
        public CommonServiceResponse<BeatsPassbookFrontViewModel> GetBeatPassbookFrontDetail(CommonServiceRequestWithToken<string> _Request)
        {
            CommonServiceResponse<BeatsPassbookFrontViewModel> _Response = new CommonServiceResponse<BeatsPassbookFrontViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                // Result_value is created before the totals call, so the failure branch also
                // returns a new BeatsPassbookFrontViewModel rather than null.
                _Response.Result_value = new BeatsPassbookFrontViewModel();
                float _TotalEarnedBeats = 0;
                float _TotalSpendBeats = 0;

                // The totals come back through out parameters, and only a return value above zero
                // counts as success. For example, a return of 1 with totals 120 and 45 stores
                // those figures and then loads both lists. A return of 0 reports error 101 and
                // skips both list calls.
                if (_BeatsBL.GetBeatsPassbookFrontBookDetail(_Res.Result_value, out _TotalEarnedBeats, out _TotalSpendBeats) > 0)
                {
                    _Response.Result = 1;
                    _Response.Result_value.TotalEarnedBeats = _TotalEarnedBeats;
                    _Response.Result_value.TotalSpendBeats = _TotalSpendBeats;
                                        
                    CommonPagingFilterRequest<int> _PagingFilterRequest = new CommonPagingFilterRequest<int>();
                    // PageIndex 1 asks for the first page. RecordsPerPage is not set here, so the
                    // page size is whatever the filter object holds by default.
                    _PagingFilterRequest.PageIndex = 1;
                    _PagingFilterRequest.Filter = 2; //2 for EarnedBeats
                    _Response.Result_value.EarnedBeatsList = new CommonPagingResultContainer<List<BeatsPassbookViewModel>>();
                    // Only Result_value of the business response is kept. A failed list call's
                    // Result and Error_value are therefore dropped while the overall Result stays
                    // 1.
                    _Response.Result_value.EarnedBeatsList = _BeatsBL.GetBeatPassbookDetail(_PagingFilterRequest, _Res.Result_value).Result_value;

                    // The same filter object is reused, so this change must come after the
                    // earned-beats call has run. Moving it earlier would make both calls request
                    // spent entries.
                    _PagingFilterRequest.Filter = 1; //1 for SpendBeats
                    _Response.Result_value.SpendBeatsList = new CommonPagingResultContainer<List<BeatsPassbookViewModel>>();
                    _Response.Result_value.SpendBeatsList = _BeatsBL.GetBeatPassbookDetail(_PagingFilterRequest, _Res.Result_value).Result_value;
                    
                }
                else
                {
                    _Response.Result = 0;
                    // Error code 101 with fixed text is this method's own failure signal, separate
                    // from codes copied from the token check.
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting details." };
                    
                }

                return _Response;
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;

            }
        }
        #endregion

        #region Notification

        /// <summary>
        /// Forwards the paging filter and its NotificationRequestViewModel to
        /// _BeatsBL.GetUserNotificationList, so notification listing goes through the beats
        /// business layer.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> GetNotificationList(CommonServiceRequestWithToken<CommonPagingFilterRequest<NotificationRequestViewModel>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _BeatsBL.GetUserNotificationList(_Request.RequestParam, _Res.Result_value);
                
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Marks messages as seen through _BeatsBL. The bool response, including what it reports,
        /// is produced there.
        /// </summary>
        public CommonServiceResponse<bool> UpdateNotificationMessageSeen(CommonServiceRequestWithToken<NotificationSeenRequestViewModel> _Request)
        {
            // Logging happens before the token check, so rejected requests are logged as well.
            logger.Info("CMService: UpdateNotificationMessageSeen");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _BeatsBL.UpdateNotificationMessageSeen(_Request.RequestParam, _Res.Result_value);

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        #endregion

        #region Learn Module
        /// <summary>
        /// Only the token's long value reaches _LearnBL, and the string RequestParam is ignored.
        /// </summary>
        public CommonServiceResponse<List<LearnCategoryViewModel>> GetLearnCategorySubCategoryList(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("CMService: GetLearnCategorySubCategoryList");

            CommonServiceResponse<List<LearnCategoryViewModel>> _Response = new CommonServiceResponse<List<LearnCategoryViewModel>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetLearnCategorySubCategoryList(_Res.Result_value);

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// The ModuleIdRequestModel is forwarded unchanged together with the token's long value.
        /// </summary>
        public CommonServiceResponse<FindTeacherViewModel> GetLastVisitTeacherDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: GetLastVisitTeacherDetail");

            CommonServiceResponse<FindTeacherViewModel> _Response = new CommonServiceResponse<FindTeacherViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetLastVisitTeacherDetail(_Request.RequestParam, _Res.Result_value);

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }

        /// <summary>
        /// Combines the category tree with one page of teachers. The category call decides whether
        /// the whole response succeeds, while the teacher call does not.
        /// </summary>
        public CommonServiceResponse<FindTeacherBaseViewModel> GetFindTeacherList(CommonServiceRequestWithToken<CommonPagingFilterRequest<FindTeacherFilterViewModel>> _Request)
        {
            logger.Info("CMService: GetFindTeacherList");

            CommonServiceResponse<FindTeacherBaseViewModel> _Response = new CommonServiceResponse<FindTeacherBaseViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                CommonServiceResponse<List<LearnCategoryViewModel>> _CategoryResponse = _LearnBL.GetLearnCategorySubCategoryList(_Res.Result_value);
                // Success is tested here with Result == 1, which is stricter than the token
                // check's Result > 0, so a category Result of 2 would be treated as failure.
                if (_CategoryResponse.Result == 1)
                {
                    _Response.Result = 1;
                    _Response.Result_value = new FindTeacherBaseViewModel();
                    _Response.Result_value.CategorySubCategoryList = new List<LearnCategoryViewModel>();
                    // The newly created list is replaced by the business-layer list, so
                    // CategorySubCategoryList ends up as exactly what that call returned.
                    _Response.Result_value.CategorySubCategoryList = _CategoryResponse.Result_value;

                    CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> _TeacherResponse = _LearnBL.GetFindTeacherList(_Request.RequestParam, _Res.Result_value);
                    // When the teacher query does not return 1, TeacherList is left unset and its
                    // error is not reported. The response still carries Result 1 and the
                    // categories.
                    if (_TeacherResponse.Result == 1)
                    {
                        _Response.Result_value.TeacherList = new CommonPagingResultContainer<List<FindTeacherViewModel>>();

                        // The four paging fields are copied one at a time into a new container
                        // instead of assigning the container, so only these fields reach the
                        // caller.
                        _Response.Result_value.TeacherList.PageIndex = _TeacherResponse.Result_value.PageIndex;
                        _Response.Result_value.TeacherList.RecordsPerPage = _TeacherResponse.Result_value.RecordsPerPage;
                        _Response.Result_value.TeacherList.TotalRecords = _TeacherResponse.Result_value.TotalRecords;
                        _Response.Result_value.TeacherList.SearchResult = _TeacherResponse.Result_value.SearchResult;
                    }


                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError { ErrorCode = _CategoryResponse.Error_value.ErrorCode, ErrorText = _CategoryResponse.Error_value.ErrorText };
                }

                return _Response;

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Runs the same teacher query as GetFindTeacherList but without the category list, and
        /// returns the business-layer page directly.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> GetFindTeacherPagingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<FindTeacherFilterViewModel>> _Request)
        {
            logger.Info("CMService: GetFindTeacherPagingList");

            CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetFindTeacherList(_Request.RequestParam, _Res.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }

        /// <summary>
        /// The long RequestParam is placed in TeacherUserId. The first page of lessons is then
        /// fetched twice, with Type 0 going to GroupLessons and Type 1 going to PrivateLessons.
        /// </summary>
        public CommonServiceResponse<TeacherLessonsResponseViewModel> GetTeacherLessonDetail(CommonServiceRequestWithToken<long> _Request)
        {
            logger.Info("CMService: GetTeacherLessonDetail");

            CommonServiceResponse<TeacherLessonsResponseViewModel> _Response = new CommonServiceResponse<TeacherLessonsResponseViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                CommonPagingFilterRequest<TeacherLessonsRequestViewModel> _FilterRequest = new CommonPagingFilterRequest<TeacherLessonsRequestViewModel>();
                _FilterRequest.PageIndex = 1;
                _FilterRequest.Filter = new TeacherLessonsRequestViewModel();
                _FilterRequest.Filter.TeacherUserId = _Request.RequestParam;
                // Type 0 fills GroupLessons below. The same filter object is changed to 1 later,
                // so the Type 0 call must run first.
                _FilterRequest.Filter.Type = 0;

                CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _GroupLessonResponse = _LearnBL.GetTeacherLessonList(_FilterRequest, _Res.Result_value);
                // If the Type 0 call does not return Result 1, the second call is skipped. The
                // response then goes back without Result_value or Error_value being set in this
                // method.
                if (_GroupLessonResponse.Result == 1)
                {
                    _Response.Result = 1;
                    _Response.Result_value = new TeacherLessonsResponseViewModel();

                    _Response.Result_value.GroupLessons = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                    // PageIndex is fixed at 1 to match the request rather than copied from the
                    // business response.
                    _Response.Result_value.GroupLessons.PageIndex = 1;
                    _Response.Result_value.GroupLessons.RecordsPerPage = _GroupLessonResponse.Result_value.RecordsPerPage;
                    _Response.Result_value.GroupLessons.TotalRecords = _GroupLessonResponse.Result_value.TotalRecords;
                    _Response.Result_value.GroupLessons.SearchResult = new List<AdvancedLessonViewModel>();
                    _Response.Result_value.GroupLessons.SearchResult = _GroupLessonResponse.Result_value.SearchResult;

                    // This change reuses _FilterRequest, so PageIndex 1 and TeacherUserId carry
                    // over into the Type 1 query.
                    _FilterRequest.Filter.Type = 1;
                    CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _PrivateLessonResponse = _LearnBL.GetTeacherLessonList(_FilterRequest, _Res.Result_value);
                    // A failed Type 1 query leaves PrivateLessons unset while Result stays 1, so
                    // callers must allow PrivateLessons to be null.
                    if (_PrivateLessonResponse.Result == 1)
                    {
                        _Response.Result_value.PrivateLessons = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                        _Response.Result_value.PrivateLessons.PageIndex = 1;
                        _Response.Result_value.PrivateLessons.RecordsPerPage = _PrivateLessonResponse.Result_value.RecordsPerPage;
                        _Response.Result_value.PrivateLessons.TotalRecords = _PrivateLessonResponse.Result_value.TotalRecords;
                        _Response.Result_value.PrivateLessons.SearchResult = new List<AdvancedLessonViewModel>();
                        _Response.Result_value.PrivateLessons.SearchResult = _PrivateLessonResponse.Result_value.SearchResult;
                    }

                }


                return _Response;

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }

        /// <summary>
        /// Passes the caller's own TeacherLessonsRequestViewModel through, so any page and either
        /// Type can be requested. GetTeacherLessonDetail, by contrast, fixes page 1.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetTeacherLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TeacherLessonsRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetTeacherLessonList");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetTeacherLessonList(_Request.RequestParam, _Res.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }




        /// <summary>
        /// Besides the token's long value, this method also passes the request's UserTimeStamp and
        /// the result of GetClientAddress to the business layer.
        /// </summary>
        public CommonServiceResponse<bool> AskForPrivateLesson(CommonServiceRequestWithToken<AskPrivateLessonViewModel> _Request)
        {
            logger.Info("CMService: AskForPrivateLesson");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.AskForPrivateLesson(_Request.RequestParam, _Res.Result_value, _Request.UserTimeStamp, GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// The long RequestParam and the request's UserTimeStamp are forwarded together with the
        /// token's long value.
        /// </summary>
        public CommonServiceResponse<AskPrivateLessonViewModel> GetPrivateLessonRequestDetail(CommonServiceRequestWithToken<long> _Request)
        {
            logger.Info("CMService: AskForPrivateLesson");

            CommonServiceResponse<AskPrivateLessonViewModel> _Response = new CommonServiceResponse<AskPrivateLessonViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetPrivateLessonRequestDetail(_Request.RequestParam, _Res.Result_value, _Request.UserTimeStamp);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }

        /// <summary>
        /// Reads the profile for the token's long value, and the string RequestParam is unused, so
        /// the profile returned depends only on the token.
        /// </summary>
        public CommonServiceResponse<TeacherProfileViewModel> GetTeacherProfileDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("CMService: GetTeacherProfileDetail");

            CommonServiceResponse<TeacherProfileViewModel> _Response = new CommonServiceResponse<TeacherProfileViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetTeacherProfileDetail(_Res.Result_value);

            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }
        }
        /// <summary>
        /// Builds one screen from four calls: the category tree, the teacher profile, the first
        /// page of lessons and the first page of tasks. Only a failed category call turns the
        /// response into a failure.
        /// </summary>
        public CommonServiceResponse<ListLessonViewModel> GetListLessonDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("CMService: GetUserLessonList");

            CommonServiceResponse<ListLessonViewModel> _Response = new CommonServiceResponse<ListLessonViewModel>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                CommonServiceResponse<List<LearnCategoryViewModel>> _CategoryResponse = _LearnBL.GetLearnCategorySubCategoryList(_Res.Result_value);
                if (_CategoryResponse.Result == 1)
                {
                    _Response.Result = 1;
                    _Response.Result_value = new ListLessonViewModel();
                    _Response.Result_value.CategorySubCategoryList = new List<LearnCategoryViewModel>();
                    _Response.Result_value.CategorySubCategoryList = _CategoryResponse.Result_value;


                    // Uses the token's own long value, and if this call does not return 1,
                    // TeacherProfileDetail stays null.
                    CommonServiceResponse<TeacherProfileViewModel> _TeacherProfileResponse = _LearnBL.GetTeacherProfileDetail(_Res.Result_value);
                    if (_TeacherProfileResponse.Result == 1)
                    {
                        _Response.Result_value.TeacherProfileDetail = new TeacherProfileViewModel();
                        _Response.Result_value.TeacherProfileDetail = _TeacherProfileResponse.Result_value;
                    }

                    // Only PageIndex 1 is set on this filter, and its string Filter stays null.
                    CommonPagingFilterRequest<string> _PagingFilterRequest = new CommonPagingFilterRequest<string>();
                    _PagingFilterRequest.PageIndex = 1;
                    CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _LessonResponse = _LearnBL.GetUserLessonList(_PagingFilterRequest, _Res.Result_value);

                    // The container is created before the check, so a failed lesson call still
                    // leaves an empty container rather than null. The task list below follows the
                    // same pattern.
                    _Response.Result_value.LessonList = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                    if (_LessonResponse.Result == 1)
                    {
                        _Response.Result_value.LessonList = _LessonResponse.Result_value;
                    }

                    CommonPagingFilterRequest<TaskFilterViewModel> _TaskPagingFilterRequest = new CommonPagingFilterRequest<TaskFilterViewModel>();
                    _TaskPagingFilterRequest.PageIndex = 1;
                    // An empty TaskFilterViewModel is supplied rather than null, so the business
                    // layer receives a filter object holding default values.
                    _TaskPagingFilterRequest.Filter = new TaskFilterViewModel();
                    CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> _TaskListResponse = _LearnBL.GetListedTaskList(_TaskPagingFilterRequest, _Res.Result_value);
                    _Response.Result_value.TaskList = new CommonPagingResultContainer<List<TaskViewModel>>();
                    if (_TaskListResponse.Result == 1)
                    {
                        _Response.Result_value.TaskList = _TaskListResponse.Result_value;
                    }
                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError { ErrorCode = _CategoryResponse.Error_value.ErrorCode, ErrorText = _CategoryResponse.Error_value.ErrorText };
                }

                
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
            }
            // This method has a single return, so the token failure, the category failure and
            // success all reach the caller through this line.
            return _Response;

        }


        /// <summary>
        /// Forwards the caller's paging request, so clients can fetch any page of the lessons that
        /// GetListLessonDetail loads only at page 1.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            logger.Info("CMService: GetUserLessonList");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();

            CommonServiceResponse<long> _Res = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Res.Result > 0)
            {
                return _LearnBL.GetUserLessonList(_Request.RequestParam, _Res.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = _Res.Error_value.ErrorCode, ErrorText = _Res.Error_value.ErrorText };
                return _Response;
            }

        }

        #endregion

    }
}
