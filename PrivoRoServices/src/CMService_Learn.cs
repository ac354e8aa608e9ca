/*
 * Exposes the lesson, series and task operations as thin entry points. Each one checks the
 * caller's authentication token through _UserBL, then hands the request and the resolved user id
 * to _LearnBL. When the token check gives a Result of zero or less, every method copies its error
 * code and text into a fresh response and calls nothing else. The lesson update is the exception
 * in style: it reads a raw multipart stream, builds its model from form fields, validates it and
 * may push a new picture through _MediaBL before saving. Closing a task also records a rating
 * through _RatingBL, and the lesson detail call merges three business-layer lists into one view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Learn.Task;
using PrivoRo.Models.Media;
using HttpMultipartParser;
using System.Net;
using PrivoRo.BusinessLayer;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        //--------------------------------------------------------------------------------------------
        #region Lesson Series

        public CommonServiceResponse<bool> UpdateLesson(Stream _Request)
        {
            // Numbered markers are logged between steps so the last marker written locates a
            // failing request in the log; they carry no other meaning. The whole body sits in one
            // try block, so any exception from parsing, conversion, upload or the business layer
            // turns into error 101 with the generic update text.
            logger.Info("CMService: UpdateLesson");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                logger.Info("1");
                // The body is parsed before the token is checked, so a malformed request fails
                // with 101 even when the token is also bad.
                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                foreach (var para in parser.Parameters)
                {
                    // Every form field is written to the log with its value except
                    // AuthenticationToken, which is masked as three asterisks; any other field
                    // added later is logged in full unless it is added to this test.
                    logger.Info("parameter: " + para.Name + " : " + (para.Name == "AuthenticationToken" ? "***" : para.Data));
                }
                logger.Info("parameter end");
                logger.Info("2");
                string authenticationToken, LessonId, LesssonName, Description, CategoryId, SubCategoryId, LevelId, GroupId,IsLessonPicChanged,
                    filename, ct;
                // All fields are kept as raw strings here and converted only after the token
                // check. A bad number in CategoryId, for example, surfaces as an exception caught
                // below with code 101 rather than as a validation error.
                authenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                LessonId = parser.GetParameterValue("LessonId");
                LesssonName = parser.GetParameterValue("LessonName");
                logger.Info("4");
                Description = parser.GetParameterValue("Description");
                logger.Info("5");
                CategoryId = parser.GetParameterValue("CategoryId");
                logger.Info("6");
                SubCategoryId = parser.GetParameterValue("SubCategoryId");
                logger.Info("7");
                LevelId = parser.GetParameterValue("LevelId");
                logger.Info("8");
                GroupId = parser.GetParameterValue("GroupId");
                logger.Info("9");               
                IsLessonPicChanged = parser.GetParameterValue("IsLessonPicChanged");

                // These defaults stay when no picture part is read; file1 remaining null is what
                // later stops the upload even when the flag says the picture changed.
                filename = string.Empty;
                ct = string.Empty;
                byte[] file1 = null;

                // Any positive flag value reads the first file part, when one was sent; a set flag
                // without a file part takes the picture away. A missing or empty flag converts to
                // 0 and skips the file. A non-numeric flag throws and ends in error 101.
                if (Convert.ToInt32(IsLessonPicChanged) > 0 && parser.Files != null && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    FilePart part1;
                    // Only the first file part is used; any further file parts in the request are
                    // ignored.
                    part1 = parser.Files.First();
                    logger.Info("13");
                    filename = part1.FileName;
                    logger.Info("14");
                    ct = part1.ContentType;
                    logger.Info("15");
                    Stream SPart1 = part1.Data;
                    logger.Info("16");
                    // ToByteArray turns the part's stream into a byte array, so the picture is
                    // held in memory before the token has been checked.
                    file1 = ToByteArray(SPart1);
                    logger.Info("17");
                }

                // A Result above zero means the token is valid, and Result_value then carries the
                // user id passed to the upload and to the business layer.
                CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (resultUserId.Result > 0)
                {
                    CreateUpdateLessonViewModel model = new CreateUpdateLessonViewModel();
                    // Convert.ToInt64 and Convert.ToInt32 turn a null string into 0 but throw on
                    // non-numeric text, which ends in code 101 through the catch below.
                    model.LessonId = Convert.ToInt64(LessonId);
                    model.LessonName = LesssonName;
                    model.Description = Description;
                    model.CategoryId = Convert.ToInt32(CategoryId);
                    // SubCategoryId is optional: when it is absent or empty the model keeps its
                    // default and no conversion is attempted.
                    if (!string.IsNullOrEmpty(SubCategoryId))
                    {
                        model.SubCategoryId = Convert.ToInt32(SubCategoryId);
                    }
                    model.LevelId = Convert.ToInt32(LevelId);
                    model.GroupId = Convert.ToInt32(GroupId);
                    // Only the exact value 1 marks the picture as changed. Example: a flag of "2"
                    // passes the earlier greater-than-zero test, so the file is read into file1,
                    // but the model gets No here and the upload below is skipped.
                    if (Convert.ToInt32(IsLessonPicChanged) == 1)
                    {
                        model.IsLessonPicChanged = IsYesNo.Yes;
                    }
                    else
                    {
                        model.IsLessonPicChanged = IsYesNo.No;
                    }
                    // The client address travels on the model to the validator and the business
                    // layer.
                    model.IPAddress = GetClientAddress();

                    // Validation runs before any upload, so a rejected request never stores media.
                    // A non-empty message is returned as code 102 with the validator's own text;
                    // an empty string means the model passed.
                    string error = _LearnBL.ValidateUpdateLessonRequest(model);
                    if (error != string.Empty)
                    {
                        response.Result = 0;
                        response.Error_value = new CommonCustomError() { ErrorCode = 102, ErrorText = error };
                        return response;
                    }

                    // Both conditions are needed: the flag must be Yes and the first file part
                    // must have been read. With Yes and no file part, LessonPicURL and
                    // LessonPicURL_T keep whatever the model held and go to UpdateLesson that way.
                    if (model.IsLessonPicChanged == IsYesNo.Yes && file1 != null)
                    {
                        UploadMediaRequest mediaRequest = new UploadMediaRequest();

                        mediaRequest.FileName = filename;
                        mediaRequest.FileContents = file1;
                        mediaRequest.Module = CMModules.LearnLesson;
                        mediaRequest.GalleryType = GalleryType.DefaultPhotos;
                        mediaRequest.TypeOfMedia = MediaType.Image;
                        mediaRequest.ContentType = ct;

                        // The upload runs under the authenticated user id and files the image
                        // under the lesson module in the default photo gallery.
                        UploadMediaResult mediaResult = _MediaBL.UploadMedia(mediaRequest, resultUserId.Result_value);

                        // The outcome and both URLs are logged before they are checked, so a
                        // failed upload still leaves its result in the log.
                        logger.Info(mediaResult.Result);
                        logger.Info(mediaResult.MediaURL);
                        logger.Info(mediaResult.MediaURL_T);
                        // On success both URLs from the upload are copied to the model. On failure
                        // the lesson is not updated, and the caller gets the same 101 text as for
                        // an exception, so the two cases look alike to the client.
                        if (mediaResult.Result == true)
                        {
                            model.LessonPicURL = mediaResult.MediaURL;
                            model.LessonPicURL_T = mediaResult.MediaURL_T;
                        }
                        else
                        {
                            response.Result = 0;
                            response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating the lesson." };
                            return response;
                        }
                    }
                    // Logged after the optional upload; when no picture was uploaded these show
                    // the values the model already had.
                    logger.Info(model.LessonPicURL);
                    logger.Info(model.LessonPicURL_T);
                    // The business layer's response replaces the local one as a whole, so its
                    // Result and Error_value reach the caller unchanged.
                    response = _LearnBL.UpdateLesson(model, resultUserId.Result_value);                    
                }
                else 
                {
                    response.Result = 0;
                    // Relies on Error_value being filled whenever the token check fails; its code
                    // and text are copied into a new error object, a pattern repeated by every
                    // method below.
                    response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged in full, but the caller sees only code 101 and the
                // generic text; no exception detail is returned.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating the lesson." };
            }
            return response;
        }

        /// <summary>
        /// Takes an already typed request rather than a stream. The series model goes to
        /// _LearnBL.UpdateSeries unchanged with the user id, with no validation or conversion at
        /// this level. Like the other wrappers below, it has no try block, so an exception from the
        /// business layer or a null request leaves the method instead of becoming an error
        /// response.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSeries(CommonServiceRequestWithToken<SeriesViewModel> _Request)
        {
            logger.Info("CMService: UpdateSeries");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.UpdateSeries(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }

            return response;
        }

        /// <summary>
        /// Passes the id model straight to the business layer with the user id; the checks on which
        /// lesson may be deleted by whom happen there, not here.
        /// </summary>
        public CommonServiceResponse<bool> DeleteLesson(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: DeleteLesson");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.DeleteLesson(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }

            return response;
        }

        /// <summary>
        /// Same pattern as DeleteLesson, forwarding the id model to the series deletion in the
        /// business layer.
        /// </summary>
        public CommonServiceResponse<bool> DeleteSeries(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: DeleteSeries");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.DeleteSeries(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Forwards the publish or unpublish request for a lesson; which of the two happens is
        /// carried in the request model and acted on by the business layer.
        /// </summary>
        public CommonServiceResponse<bool> MakeLessonPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {            
            logger.Info("CMService: MakeLessonPublishUnPublish");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.MakeLessonPublishUnPublish(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Series counterpart of MakeLessonPublishUnPublish, with the same token check and
        /// forwarding.
        /// </summary>
        public CommonServiceResponse<bool> MakeSeriesPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("CMService: MakeSeriesPublishUnPublish");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.MakeSeriesPublishUnPublish(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Returns one view model for the series students, while GetSeriesStudentPagingList below
        /// takes the same request type and returns a paged container instead.
        /// </summary>
        public CommonServiceResponse<SeriesStudentResponseViewModel> GetSeriesStudentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SeriesStudentsRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetSeriesStudentList");
            CommonServiceResponse<SeriesStudentResponseViewModel> response = new CommonServiceResponse<SeriesStudentResponseViewModel>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetSeriesStudentList(_Request.RequestParam, resultUserId.Result_value);                
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;            
        }

        /// <summary>
        /// Same request as GetSeriesStudentList, but the result is a paged container of student
        /// rows built by the business layer.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> GetSeriesStudentPagingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SeriesStudentsRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetSeriesStudentPagingList");
            CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetSeriesStudentPagingList(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Loads the lesson detail for the id in the request on behalf of the authenticated user;
        /// the result comes back exactly as the business layer built it.
        /// </summary>
        public CommonServiceResponse<AdvancedLessonViewModel> GetManangeLessonDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: GetManangeLessonDetail");
            CommonServiceResponse<AdvancedLessonViewModel> response = new CommonServiceResponse<AdvancedLessonViewModel>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetManangeLessonDetail(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        #endregion

        //---------------------------------------------------------------------------------------------
        #region Lesson Tasks

        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetListedTaskList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TaskFilterViewModel>> _Request)
        {            
            // Forwards the caller's paging and task filter unchanged; paging and filtering are
            // done in the business layer.
            logger.Info("CMService: GetListedTaskList");
            CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetListedTaskList(_Request.RequestParam, resultUserId.Result_value);                
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Unlike the other task calls, ListTask also passes the client address to the business
        /// layer along with the user id.
        /// </summary>
        public CommonServiceResponse<bool> ListTask(CommonServiceRequestWithToken<TaskBasicViewModel> _Request)
        {
            logger.Info("CMService: ListTask");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.ListTask(_Request.RequestParam, resultUserId.Result_value, GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// The string request parameter is never read; only the token matters, and the business
        /// layer builds the data from the user id alone.
        /// </summary>
        public CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> GetDetailsForCreateTask(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("CMService: GetDetailsForCreateTask");
            CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> response = new CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetDetailsForCreateTask(resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Forwards the task model and user id; unlike ListTask, no client address is passed.
        /// </summary>
        public CommonServiceResponse<bool> UpdateTask(CommonServiceRequestWithToken<TaskBasicViewModel> _Request)
        {
            logger.Info("CMService: UpdateTask");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.UpdateTask(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Closing a task and rating it are two separate business-layer calls made in that order,
        /// after the token check.
        /// </summary>
        public CommonServiceResponse<bool> CloseTask(CommonServiceRequestWithToken<CloseTaskViewModel> _Request)
        {
            logger.Info("CMService: CloseTask");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                // A rating above zero is required before the task is touched. A missing, zero or
                // negative rating is refused with code 102 and nothing is stored.
                if (_Request.RequestParam.Rating != null && _Request.RequestParam.Rating.Rating>0)
                {
                    // The rating's description is reused as the reply comment stored when the task
                    // is closed.
                    TaskReplyViewModel model = new TaskReplyViewModel(); 

                    model.Comment = _Request.RequestParam.Rating.RatingDescription;
                    model.TaskId = _Request.RequestParam.TaskId;

                    response = _LearnBL.CloseTask(model, resultUserId.Result_value);
                    // The rating is added only when closing returned Result 1, so a failed close
                    // stores no rating. The outcome of AddModuleRating is not read, so the
                    // response reflects the close alone.
                    if (response.Result == 1)
                    {
                        _RatingBL.AddModuleRating(_Request.RequestParam.Rating, resultUserId.Result_value, GetClientAddress());                        
                    }
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError() { ErrorCode = 102, ErrorText = "Rating details can not be blank." };
                }
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        public CommonServiceResponse<bool> DeleteTask(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            // Forwards the id model for deletion; any ownership or state checks on the task are
            // left to the business layer.
            logger.Info("CMService: DeleteTask");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.DeleteTask(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        #endregion

        //---------------------------------------------------------------------------------------------
        #region Common 

        public CommonServiceResponse<MyLessonDetailViewModel> GetMyLessonDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
        {
            // Gathers three lists into one result: the lessons from GetMyLessonList with second
            // argument 1, those with argument 2, and the user's tasks. Only the first lesson call
            // decides success. If it fails, the whole response fails with its error; failures of
            // the other two calls leave empty placeholders instead.
            logger.Info("CMService: GetMyLessonDetail");
            CommonServiceResponse<MyLessonDetailViewModel> response = new CommonServiceResponse<MyLessonDetailViewModel>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                // The caller's paging request is passed to both lesson queries; only the second
                // argument, 1 here and 2 below, differs between them.
                CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> resultActiveLessons = _LearnBL.GetMyLessonList(_Request.RequestParam, 1, resultUserId.Result_value);
                if (resultActiveLessons.Result == 1)
                {

                    response.Result = 1;
                    response.Result_value = new MyLessonDetailViewModel();
                    response.Result_value.ActiveLessons = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                    // PageIndex is set to 1 in every container built here, whatever page the
                    // caller asked for, while RecordsPerPage and TotalRecords come from the
                    // business-layer result.
                    response.Result_value.ActiveLessons.PageIndex = 1;
                    response.Result_value.ActiveLessons.RecordsPerPage = resultActiveLessons.Result_value.RecordsPerPage;
                    response.Result_value.ActiveLessons.TotalRecords = resultActiveLessons.Result_value.TotalRecords;
                    response.Result_value.ActiveLessons.SearchResult = new List<MyLessonViewModel>();
                    response.Result_value.ActiveLessons.SearchResult = resultActiveLessons.Result_value.SearchResult;

                    CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> resultAllOtherLessons = _LearnBL.GetMyLessonList(_Request.RequestParam, 2, resultUserId.Result_value);
                    if (resultAllOtherLessons.Result == 1)
                    {
                        response.Result_value.AllOtherLessons = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                        response.Result_value.AllOtherLessons.PageIndex = 1;
                        response.Result_value.AllOtherLessons.RecordsPerPage = resultAllOtherLessons.Result_value.RecordsPerPage;
                        response.Result_value.AllOtherLessons.TotalRecords = resultAllOtherLessons.Result_value.TotalRecords;
                        response.Result_value.AllOtherLessons.SearchResult = new List<MyLessonViewModel>();
                        response.Result_value.AllOtherLessons.SearchResult = resultAllOtherLessons.Result_value.SearchResult;
                    }
                    else
                    {
                        // When the second lesson query fails, its error is dropped. The section
                        // becomes an empty container with 25 records per page and 0 total, and the
                        // response still reports Result 1.
                        response.Result_value.AllOtherLessons = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                        response.Result_value.AllOtherLessons.PageIndex = 1;
                        response.Result_value.AllOtherLessons.RecordsPerPage = 25;
                        response.Result_value.AllOtherLessons.TotalRecords = 0;
                        response.Result_value.AllOtherLessons.SearchResult = new List<MyLessonViewModel>();
                    }

                    // The task query does not use the caller's request; it asks for page 1 with an
                    // empty TaskFilterViewModel and leaves RecordsPerPage at the model's default.
                    CommonPagingFilterRequest<TaskFilterViewModel> model = new CommonPagingFilterRequest<TaskFilterViewModel>();
                    model.PageIndex = 1;
                    model.Filter = new TaskFilterViewModel();

                    CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> resultMyTaskList = _LearnBL.GetMyTaskList(model, resultUserId.Result_value);
                    if (resultMyTaskList.Result == 1)
                    {
                        response.Result_value.MyTasks = new CommonPagingResultContainer<List<TaskViewModel>>();
                        response.Result_value.MyTasks.PageIndex = 1;
                        response.Result_value.MyTasks.RecordsPerPage = resultMyTaskList.Result_value.RecordsPerPage;
                        response.Result_value.MyTasks.TotalRecords = resultMyTaskList.Result_value.TotalRecords;
                        response.Result_value.MyTasks.SearchResult = new List<TaskViewModel>();
                        response.Result_value.MyTasks.SearchResult = resultMyTaskList.Result_value.SearchResult;
                    }
                    else
                    {
                        // Same fallback as for the other lessons: an empty task page with 25 per
                        // page and 0 total, with no error reported.
                        response.Result_value.MyTasks = new CommonPagingResultContainer<List<TaskViewModel>>();
                        response.Result_value.MyTasks.PageIndex = 1;
                        response.Result_value.MyTasks.RecordsPerPage = 25;
                        response.Result_value.MyTasks.TotalRecords = 0;
                        response.Result_value.MyTasks.SearchResult = new List<TaskViewModel>();
                    }
                }
                else
                {
                    // Only here does the whole call fail; the active lesson query's error code and
                    // text are returned and no other list is fetched.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError() { ErrorCode = resultActiveLessons.Error_value.ErrorCode, ErrorText = resultActiveLessons.Error_value.ErrorText };
                }
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Pages one lesson list chosen by the request's integer Filter, which goes to the same
        /// three-argument GetMyLessonList that GetMyLessonDetail calls with 1 and 2. The log line
        /// reads GetMyLessonList, the same as the method below, so the two cannot be told apart in
        /// the log.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonListPaging(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
        {
            logger.Info("CMService: GetMyLessonList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> response =
                                                    new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetMyLessonList(_Request.RequestParam, _Request.RequestParam.Filter, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// The string-filtered variant calls a two-argument GetMyLessonList that takes no list
        /// selector; the filter travels inside the request itself.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(
            CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            logger.Info("CMService: GetMyLessonList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> response =
                                                    new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetMyLessonList(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }

        /// <summary>
        /// Pages the user's tasks with the caller's own filter and page, unlike the fixed first
        /// page that GetMyLessonDetail requests.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetMyTaskList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TaskFilterViewModel>> _Request)
        {
            logger.Info("CMService: GetMyTaskList");
            CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> response = 
                                                    new CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>>();

            CommonServiceResponse<long> resultUserId = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (resultUserId.Result > 0)
            {
                response = _LearnBL.GetMyTaskList(_Request.RequestParam, resultUserId.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError() { ErrorCode = resultUserId.Error_value.ErrorCode, ErrorText = resultUserId.Error_value.ErrorText };
            }
            return response;
        }
        #endregion
    }
}
