/*
 * Exposes event, report and discussion-topic operations as service methods that check a
 * caller-supplied token before passing the work to the event, offence-data, discussion and media
 * business objects. Each method calls _UserBL.IsAuthenticationTokenValid and treats a Result above
 * zero as success, passing the returned Result_value on to the business layer with the request. On
 * failure it copies the validation error's code and text into a fresh response with Result 0. Most
 * methods pass straight through or reshape the paging filter. Two topic-detail methods join a
 * topic lookup with a first-page comment lookup into one LastVisitViewModel. CreateTopic and
 * UpdateTopic parse a multipart form stream, may upload its first file as a discussion gallery
 * image, and then save the topic with the resulting image URLs.
 */
using PrivoRo.BusinessLayer.Calender;
using PrivoRo.BusinessLayer.Discuss;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.OffenceData;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Media;
using HttpMultipartParser;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrivoRo.Services
{
        public partial class CMService : ICMService
        {
                /// <summary>
                /// Declines the event.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<List<EventMemberViewModel>> DeclineEvent(CommonServiceRequestWithToken<DeclinedMessageViewModel> _Request)
                {
                        logger.Info("CMService: DeclineEvent");
                        CommonServiceResponse<List<EventMemberViewModel>> _Response = new CommonServiceResponse<List<EventMemberViewModel>>();
                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // A positive Result marks the token as valid. Zero or below takes the
                        // error branch, and the event layer is never called.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Type 1 is the only thing that separates a decline from a cancel,
                                // because CancelEvent sends the same model to the same business
                                // method with Type 2. Changing either value changes which action
                                // the event layer performs. The caller's request object is
                                // modified in place.
                                _Request.RequestParam.Type = 1;
                                // The business layer's response, including its list of event
                                // members, replaces the empty local response and is returned
                                // unchanged.
                                _Response = _EventBL.DeclineEvent(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Result 0 with no Result_value tells the client the call failed.
                                // Only the code and text of the token error are carried over, into
                                // a new error object.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Cancels the event.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<List<EventMemberViewModel>> CancelEvent(CommonServiceRequestWithToken<DeclinedMessageViewModel> _Request)
                {
                        logger.Info("CMService: CancelEvent");
                        CommonServiceResponse<List<EventMemberViewModel>> _Response = new CommonServiceResponse<List<EventMemberViewModel>>();
                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Same token check as DeclineEvent. A failed check never reaches the event
                        // layer.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Type 2 reuses _EventBL.DeclineEvent for cancellation. This value
                                // and the 1 set in DeclineEvent must stay distinct.
                                _Request.RequestParam.Type = 2;
                                // Result_value from token validation is passed as the second
                                // argument, exactly as in DeclineEvent.
                                _Response = _EventBL.DeclineEvent(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Failure leaves the member list empty and copies the token
                                // error's code and text.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Reports the data.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<bool> ReportData(CommonServiceRequestWithToken<BlockDataViewModel> _Request)
                {
                        logger.Info("ReportData");
                        CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // The report is forwarded only for a positive validation Result.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Returns the offence-data layer's response directly. The address
                                // from GetClientAddress is passed as a third argument alongside
                                // the report and the validated token value, so the local response
                                // is used only on the error path.
                                return _OffenceDataBL.ReportData(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value, GetClientAddress());
                        }
                        else
                        {
                                // Error path: Result 0 plus a copy of the token validation error.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the last visit topic detail.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<LastVisitViewModel> GetLastVisitTopicDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
                {
                        logger.Info("GetLastVisitTopicDetail");
                        CommonServiceResponse<LastVisitViewModel> _Response = new CommonServiceResponse<LastVisitViewModel>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Neither the topic lookup nor the comment lookup runs unless the token
                        // validated.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Looks up the topic described by the ModuleIdRequestModel. Its
                                // success alone decides whether the whole call succeeds.
                                CommonServiceResponse<AdvancedTopicViewModel> _TopicDetailResponse = _DiscussBL.GetLastVisitTopicDetail(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                                // A positive Result from the topic lookup moves on to filling the
                                // view model and fetching comments.
                                if (_TopicDetailResponse.Result > 0)
                                {
                                        // Result is set to 1 as soon as the topic is found. A
                                        // later failure of the comment lookup still gives a
                                        // successful response that holds only TopicDetail.
                                        _Response.Result = 1;
                                        _Response.Result_value = new LastVisitViewModel();
                                        _Response.Result_value.TopicDetail = new AdvancedTopicViewModel();
                                        _Response.Result_value.TopicDetail = _TopicDetailResponse.Result_value;
                                        // Builds a request for the first page of comments.
                                        // PageSize is not assigned here, so the filter type's
                                        // default size is sent.
                                        CommonPagingFilterRequest<TopicCommentsRequestViewModel> _CommonPagingFilterRequest = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                                        _CommonPagingFilterRequest.PageIndex = 1;//first page
                                        _CommonPagingFilterRequest.Filter = new TopicCommentsRequestViewModel();
                                        _CommonPagingFilterRequest.Filter.TopicId = _TopicDetailResponse.Result_value.TopicId;
                                        // CommentId is 0 here, whereas
                                        // GetTopicDetailForNotification sends the requested
                                        // SubModuleId.
                                        _CommonPagingFilterRequest.Filter.CommentId = 0;
                                        // The topic id is that of the topic found. The
                                        // comment lookup runs only after the topic detail
                                        // succeeds.
                                        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _TopicCommentListResponse = _DiscussBL.GetTopicCommentList(_CommonPagingFilterRequest, _AuthenticationTokenValidationResponse.Result_value);
                                        // When the comment lookup fails, TopicCommentsDetail is
                                        // not assigned and no error is added to the response.
                                        if (_TopicCommentListResponse.Result > 0)
                                        {
                                                _Response.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                                                // PageIndex is written as 1 to match the request
                                                // above rather than copied from the result. Page
                                                // size, total and items come from the comment
                                                // response.
                                                _Response.Result_value.TopicCommentsDetail.PageIndex = 1;
                                                _Response.Result_value.TopicCommentsDetail.RecordsPerPage = _TopicCommentListResponse.Result_value.RecordsPerPage;
                                                _Response.Result_value.TopicCommentsDetail.TotalRecords = _TopicCommentListResponse.Result_value.TotalRecords;
                                                _Response.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                                                // The list from the comment response is assigned
                                                // directly as SearchResult.
                                                _Response.Result_value.TopicCommentsDetail.SearchResult = _TopicCommentListResponse.Result_value.SearchResult;
                                        }
                                }
                                else
                                {
                                        // When the topic lookup fails, its own error is copied
                                        // into the response, not the token's.
                                        _Response.Result = 0;
                                        _Response.Error_value = new CommonCustomError { ErrorCode = _TopicDetailResponse.Error_value.ErrorCode, ErrorText = _TopicDetailResponse.Error_value.ErrorText };
                                }
                                // Both the success and topic-failure outcomes return from here.
                                // The final return is reached only on a bad token.
                                return _Response;
                        }
                        else
                        {
                                // Token failure: Result 0 and the validation error's code and
                                // text.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the topic detail for notification.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<LastVisitViewModel> GetTopicDetailForNotification(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
                {
                        logger.Info("GetTopicDetailForNotification");
                        CommonServiceResponse<LastVisitViewModel> _Response = new CommonServiceResponse<LastVisitViewModel>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Same token gate as the other detail method.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Uses the same topic lookup as GetLastVisitTopicDetail. The two
                                // methods differ in how the comment filter is formed, which
                                // comment method is called, and whether LatestCount is copied.
                                CommonServiceResponse<AdvancedTopicViewModel> _TopicDetailResponse = _DiscussBL.GetLastVisitTopicDetail(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                                if (_TopicDetailResponse.Result > 0)
                                {
                                        // As in GetLastVisitTopicDetail, success is fixed here,
                                        // before the comments are fetched.
                                        _Response.Result = 1;
                                        _Response.Result_value = new LastVisitViewModel();
                                        _Response.Result_value.TopicDetail = new AdvancedTopicViewModel();
                                        _Response.Result_value.TopicDetail = _TopicDetailResponse.Result_value;
                                        CommonPagingFilterRequest<TopicCommentsRequestViewModel> _CommonPagingFilterRequest = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                                        // Always the first page. PageSize is left at the filter
                                        // type's default.
                                        _CommonPagingFilterRequest.PageIndex = 1;//first page
                                        _CommonPagingFilterRequest.Filter = new TopicCommentsRequestViewModel();
                                        // The comment filter comes straight from the request:
                                        // ModuleId becomes TopicId and SubModuleId becomes
                                        // CommentId. It does not use the id of the topic returned
                                        // above. For example, ModuleId 42 and SubModuleId 7 give
                                        // TopicId 42 and CommentId 7.
                                        _CommonPagingFilterRequest.Filter.TopicId = _Request.RequestParam.ModuleId;
                                        _CommonPagingFilterRequest.Filter.CommentId = _Request.RequestParam.SubModuleId;
                                        // Calls the notification variant of the comment list with
                                        // the same validated token value.
                                        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _TopicCommentListResponse = _DiscussBL.GetTopicCommentListForNotification(_CommonPagingFilterRequest, _AuthenticationTokenValidationResponse.Result_value);
                                        // A failed comment lookup leaves TopicCommentsDetail
                                        // unassigned while Result stays 1.
                                        if (_TopicCommentListResponse.Result > 0)
                                        {
                                                _Response.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                                                _Response.Result_value.TopicCommentsDetail.PageIndex = 1;
                                                _Response.Result_value.TopicCommentsDetail.RecordsPerPage = _TopicCommentListResponse.Result_value.RecordsPerPage;
                                                _Response.Result_value.TopicCommentsDetail.TotalRecords = _TopicCommentListResponse.Result_value.TotalRecords;
                                                // LatestCount is copied only in this method.
                                                // GetLastVisitTopicDetail does not set it.
                                                _Response.Result_value.TopicCommentsDetail.LatestCount = _TopicCommentListResponse.Result_value.LatestCount;
                                                _Response.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                                                _Response.Result_value.TopicCommentsDetail.SearchResult = _TopicCommentListResponse.Result_value.SearchResult;
                                        }
                                }
                                else
                                {
                                        // The topic lookup's error, not the token's, is reported
                                        // when the topic is not found.
                                        _Response.Result = 0;
                                        _Response.Error_value = new CommonCustomError { ErrorCode = _TopicDetailResponse.Error_value.ErrorCode, ErrorText = _TopicDetailResponse.Error_value.ErrorText };
                                }
                                // Returns for both topic outcomes. The code below runs only for an
                                // invalid token.
                                return _Response;
                        }
                        else
                        {
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the find topic list.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetFindTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
                {
                        logger.Info("GetLastVisitTopicDetail");
                        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // The integer filter is used only after the token validates.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Passes the integer paging filter through unchanged and returns
                                // the discussion layer's response as is.
                                return _DiscussBL.GetFindTopicList(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Token failure leaves the paging container unset.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the search find topic list.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFindTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
                {
                        logger.Info("GetSearchFindTopicList");
                        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Reshaping and search happen only for a valid token.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Rewraps the string filter into the ModuleIdRequestModel filter
                                // the discussion layer takes. Page index and size are copied, and
                                // the string becomes SearchText. For example, page 2, size 20 and
                                // Filter "abc" become page 2, size 20 and SearchText "abc".
                                CommonPagingFilterRequest<ModuleIdRequestModel> _Filter = new CommonPagingFilterRequest<ModuleIdRequestModel>();
                                _Filter.PageIndex = _Request.RequestParam.PageIndex;
                                _Filter.PageSize = _Request.RequestParam.PageSize;
                                _Filter.Filter = new ModuleIdRequestModel();
                                _Filter.Filter.SearchText = _Request.RequestParam.Filter;
                                // Returns the search result directly, so its Result and error
                                // reach the client unchanged.
                                return _DiscussBL.GetSearchFindTopicList(_Filter, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Error path, identical in shape to the other methods.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the topic comment list.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request)
                {
                        logger.Info("CMService: GetTopicCommentList");
                        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // The page override below applies only after a successful token check.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Whatever page the client asked for is replaced, so this method
                                // always returns page 1. The caller's request object is changed in
                                // place.
                                _Request.RequestParam.PageIndex = 1;//first page
                                // The rest of the filter, including topic and comment ids and page
                                // size, is passed as sent.
                                return _DiscussBL.GetTopicCommentList(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the topic comment list for notification.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentListForNotification(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request)
                {
                        logger.Info("CMService: GetTopicCommentListForNotification");
                        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Same gate as GetTopicCommentList.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Like GetTopicCommentList, this forces page 1 regardless of the
                                // requested index.
                                _Request.RequestParam.PageIndex = 1;//first page
                                // Uses the notification variant of the comment list, the same
                                // method GetTopicDetailForNotification calls.
                                return _DiscussBL.GetTopicCommentListForNotification(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the topic latest comment list.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicLatestCommentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request)
                {
                        logger.Info("CMService: GetTopicLatestCommentList");
                        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Token check before any comment lookup.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Unlike the two comment-list methods above, the page index from
                                // the client is passed through as sent.
                                return _DiscussBL.GetTopicLatestCommentList(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Gets the user topic list.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
                {
                        logger.Info("GetUserTopicList");
                        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Valid tokens go on to the reshaped topic query.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Same reshaping as GetSearchFindTopicList: page values are copied
                                // and the string filter becomes SearchText, here sent to
                                // GetUserTopicList.
                                CommonPagingFilterRequest<ModuleIdRequestModel> _Filter = new CommonPagingFilterRequest<ModuleIdRequestModel>();
                                _Filter.PageIndex = _Request.RequestParam.PageIndex;
                                _Filter.PageSize = _Request.RequestParam.PageSize;
                                _Filter.Filter = new ModuleIdRequestModel();
                                _Filter.Filter.SearchText = _Request.RequestParam.Filter;
                                // Returns the discussion layer's paging container directly.
                                return _DiscussBL.GetUserTopicList(_Filter, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Creates the topic.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<long> CreateTopic(Stream _Request)
                {
                        logger.Info("CMService: CreateTopic");
                        CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();

                        // Parsing, file reading, token check, upload and topic creation all sit
                        // inside this try. Any exception among them is logged and returned as
                        // error 101 with the fixed adding-topic text.
                        try
                        {
                                // The numbered Info calls are progress markers. After a failure,
                                // the last number in the log shows how far the method got.
                                logger.Info("1");
                                // The whole request stream is parsed as multipart form data before
                                // any authentication, so a malformed body fails here and lands in
                                // the catch.
                                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);
                                logger.Info("parameter start");
                                // Logs every form field by name and value. The token's value is
                                // written as *** so it does not reach the log.
                                foreach (var param in parser.Parameters)
                                        logger.Info("parameter: " + param.Name + " : " + (param.Name == "AuthenticationToken" ? "***" : param.Data));
                                logger.Info("parameter end");
                                logger.Info("2");
                                // The token comes from a form field, not from a request wrapper as
                                // in the JSON-style methods.
                                String _AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                                logger.Info("3");
                                // Title and Detail are copied into the new topic unchanged.
                                String _Title = parser.GetParameterValue("Title");
                                logger.Info("4");
                                String _Detail = parser.GetParameterValue("Detail");
                                logger.Info("5");
                                try
                                {
                                        parser.GetParameterValue("TopicType");
                                }
                                catch { } 

                                logger.Info("6");
                                try
                                {
                                        parser.GetParameterValue("Module");
                                }
                                catch { }
                                logger.Info("7");
                                try
                                {
                                        parser.GetParameterValue("ModuleId");
                                }
                                catch {}

                                // Defaults for the case with no usable file. The null byte array
                                // is what later skips the upload.
                                string _FileName = string.Empty;
                                string _ContentType = string.Empty;
                                byte[] _UploadedFile = null;
                                // Only the first file part is considered, and only if its data
                                // stream is non-empty. An empty file counts as no file, and any
                                // further parts are ignored.
                                if (parser.Files != null && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                                {
                                        FilePart _File = parser.Files.First();
                                        logger.Info("13");
                                        _FileName = _File.FileName;
                                        logger.Info("14");
                                        _ContentType = _File.ContentType;
                                        logger.Info("15");
                                        Stream _Content = _File.Data;
                                        logger.Info("16");
                                        // Reads the file stream into memory through ToByteArray so
                                        // it can be sent as FileContents.
                                        _UploadedFile = ToByteArray(_Content);
                                        logger.Info("17");
                                }

                                // The token is checked only after the body is parsed and the file
                                // read. An invalid token is rejected at this point, after that
                                // work is done.
                                CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);
                                if (_AuthenticationTokenValidationResponse.Result > 0)
                                {
                                                TopicViewModel _CreateTopic = new TopicViewModel();
                                                _CreateTopic.Title = _Title;
                                                _CreateTopic.Detail = _Detail;
                                                // The topic type is always General, whatever the
                                                // form contained.
                                                _CreateTopic.Type = TopicType.General;

                                                // A non-null array means a non-empty first file was
                                                // found above.
                                                if (_UploadedFile != null)
                                                {
                                                        // Describes the upload as a discussion gallery
                                                        // image, using the client's file name and content
                                                        // type.
                                                        UploadMediaRequest _UploadMediaRequest = new UploadMediaRequest();
                                                        _UploadMediaRequest.FileName = _FileName;
                                                        _UploadMediaRequest.FileContents = _UploadedFile;
                                                        _UploadMediaRequest.Module = CMModules.Discussion;
                                                        _UploadMediaRequest.GalleryType = GalleryType.Images;
                                                        _UploadMediaRequest.TypeOfMedia = MediaType.GalleryImage;
                                                        _UploadMediaRequest.ContentType = _ContentType;
                                                        UploadMediaResult _UploadMediaResult = _MediaBL.UploadMedia(_UploadMediaRequest, _AuthenticationTokenValidationResponse.Result_value);
                                                        // On success, the media type and the three URLs
                                                        // returned by the upload are copied onto the topic
                                                        // before it is saved.
                                                        if (_UploadMediaResult.Result)
                                                        {
                                                                _CreateTopic.TopicMediaType = _UploadMediaRequest.TypeOfMedia;
                                                                _CreateTopic.ImageURL = _UploadMediaResult.MediaURL;
                                                                _CreateTopic.ImageURL_T = _UploadMediaResult.MediaURL_T;
                                                                _CreateTopic.ImageURL_S = _UploadMediaResult.MediaURL_S;
                                                        }
                                                        else
                                                        {
                                                                // A failed upload stops the call before any topic is
                                                                // created and returns error 101 with the generic
                                                                // text.
                                                                _Response.Result = 0;
                                                                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding topic." };
                                                                return _Response;
                                                        }
                                                }
                                                 
                                                // The discussion layer's response replaces the local
                                                // one, so its Result, new id and error are what the
                                                // caller gets. The address from GetClientAddress is
                                                // passed alongside.
                                                _Response = _DiscussBL.CreateTopic(_CreateTopic, _AuthenticationTokenValidationResponse.Result_value, GetClientAddress());
                                }
                                else
                                {
                                        // An invalid token returns the validation error. No upload
                                        // or topic creation happens.
                                        _Response.Result = 0;
                                        _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                                        return _Response;
                                }

                        }
                        catch (Exception ex)
                        {
                                // Logs the full exception. The client sees only code 101 and the
                                // fixed text.
                                logger.Error(ex);
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding topic." };
                        }
                        return _Response;
                }

                /// <summary>
                /// Updates the topic.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<bool> UpdateTopic(Stream _Request)
                {
                        logger.Info("CMService: UpdateTopic");
                        CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
                        // As in CreateTopic, every step through the update call is inside this
                        // try, and any exception becomes error 101 with the update text.
                        try
                        {
                                // Numbered markers trace progress, as in CreateTopic.
                                logger.Info("1");
                                // Parses the multipart body before authenticating, so a malformed
                                // body fails here.
                                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);
                                logger.Info("parameter start");
                                // Logs each form field, with the token masked as ***.
                                foreach (var param in parser.Parameters)
                                        logger.Info("parameter: " + param.Name + " : " + (param.Name == "AuthenticationToken" ? "***" : param.Data));
                                logger.Info("parameter end");
                                logger.Info("2");
                                String _AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                                logger.Info("3");
                                // TopicId arrives as form text and is converted to a number only
                                // after authentication.
                                String _TopicId = parser.GetParameterValue("TopicId");
                                logger.Info("4");
                                String _Title = parser.GetParameterValue("Title");
                                logger.Info("5");
                                String _Detail = parser.GetParameterValue("Detail");                                
                                
                                logger.Info("6");                                
                                // IsPicChanged is read as text and reduced to a 0/1 flag below.
                                String _PicChange = parser.GetParameterValue("IsPicChanged");
                                string _FileName = string.Empty;
                                string _ContentType = string.Empty;
                                byte[] _UploadedFile = null;
                                // Same file rule as CreateTopic: only a non-empty first file part
                                // is used.
                                if (parser.Files != null && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                                {
                                        FilePart _File = parser.Files.First();
                                        logger.Info("13");
                                        _FileName = _File.FileName;
                                        logger.Info("14");
                                        _ContentType = _File.ContentType;
                                        logger.Info("15");
                                        Stream _Content = _File.Data;
                                        logger.Info("16");
                                        // Buffers the file into a byte array for the upload
                                        // request.
                                        _UploadedFile = ToByteArray(_Content);
                                        logger.Info("17");
                                }
                                // The token is validated after parsing and reading the file.
                                CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);
                                if (_AuthenticationTokenValidationResponse.Result > 0)
                                {
                                        TopicViewModel _UpdateTopic = new TopicViewModel();
                                        // Convert.ToInt64 turns a null string into 0 and throws
                                        // FormatException on non-numeric text, which the outer
                                        // catch reports as error 101.
                                        _UpdateTopic.TopicId = Convert.ToInt64(_TopicId);
                                        _UpdateTopic.Title = _Title;
                                        _UpdateTopic.Detail = _Detail;
                                        // The type is always General, as in CreateTopic.
                                        _UpdateTopic.Type = TopicType.General;
                                        // Any positive number sets the flag to 1. Zero, a negative
                                        // number or a missing value gives 0. For example, "2"
                                        // gives 1 and "0" gives 0. Text that is not an integer
                                        // throws and ends in the catch.
                                        if (Convert.ToInt32(_PicChange) > 0)
                                        {
                                                _UpdateTopic.IsPicChanged = 1;
                                        }
                                        else
                                        {
                                                _UpdateTopic.IsPicChanged = 0;
                                        }
                                        
                                        // The flag above comes from the form alone and does not
                                        // depend on whether a file arrived. The image fields are
                                        // filled only when one did.
                                        if (_UploadedFile != null)
                                        {
                                                UploadMediaRequest _UploadMediaRequest = new UploadMediaRequest();
                                                _UploadMediaRequest.FileName = _FileName;
                                                _UploadMediaRequest.FileContents = _UploadedFile;
                                                _UploadMediaRequest.Module = CMModules.Discussion;
                                                _UploadMediaRequest.GalleryType = GalleryType.Images;
                                                _UploadMediaRequest.TypeOfMedia = MediaType.GalleryImage;
                                                _UploadMediaRequest.ContentType = _ContentType;
                                                UploadMediaResult _UploadMediaResult = _MediaBL.UploadMedia(_UploadMediaRequest, _AuthenticationTokenValidationResponse.Result_value);
                                                // On success, the new media type and URLs go onto
                                                // the update model.
                                                if (_UploadMediaResult.Result)
                                                {
                                                        _UpdateTopic.TopicMediaType = _UploadMediaRequest.TypeOfMedia;
                                                        _UpdateTopic.ImageURL = _UploadMediaResult.MediaURL;
                                                        _UpdateTopic.ImageURL_T = _UploadMediaResult.MediaURL_T;
                                                        _UpdateTopic.ImageURL_S = _UploadMediaResult.MediaURL_S;
                                                }
                                                else
                                                {
                                                        // A failed upload returns error 101 before the topic
                                                        // is updated.
                                                        _Response.Result = 0;
                                                        _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in update topic." };
                                                        return _Response;
                                                }
                                        }

                                        // The business response replaces the local one. Unlike
                                        // CreateTopic, no client address is passed.
                                        _Response = _DiscussBL.UpdateTopic(_UpdateTopic, _AuthenticationTokenValidationResponse.Result_value);
                                }
                                else
                                {
                                        // Invalid token: the validation error is returned and
                                        // nothing is uploaded or updated.
                                        _Response.Result = 0;
                                        _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                                        return _Response;
                                }

                        }
                        catch (Exception ex)
                        {
                                // Logs the exception and returns the generic update error.
                                logger.Error(ex);
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in update topic." };
                        }
                        return _Response;
                }

                /// <summary>
                /// Deletes the topic.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<bool> DeleteTopic(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
                {
                        logger.Info("DeleteTopic");
                        CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // Deletion is attempted only for a valid token.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Passes the ModuleIdRequestModel through unchanged and returns
                                // the discussion layer's result directly.
                                return _DiscussBL.DeleteTopic(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Token failure: Result 0 and the validation error's code and
                                // text.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }

                /// <summary>
                /// Makes the topic publish un publish.
                /// </summary>
                /// <param name="_Request">The request.</param>
                /// <returns></returns>
                public CommonServiceResponse<bool> MakeTopicPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
                {
                        logger.Info("DeleteTopic");
                        CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

                        //validate user authentication
                        CommonServiceResponse<long> _AuthenticationTokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
                        // The publish state changes only after a successful token check.
                        if (_AuthenticationTokenValidationResponse.Result > 0)
                        {
                                // Passes the publish/unpublish request through unchanged and
                                // returns the discussion layer's result directly.
                                return _DiscussBL.MakeTopicPublishUnPublish(_Request.RequestParam, _AuthenticationTokenValidationResponse.Result_value);
                        }
                        else
                        {
                                // Error path matching the other token-checked methods.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError { ErrorCode = _AuthenticationTokenValidationResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenValidationResponse.Error_value.ErrorText };
                        }
                        return _Response;
                }
        }
}
