/*
 * Reads and writes discussion topics and their comments by calling stored procedures through one
 * entity context per instance, and wraps every outcome in a CommonServiceResponse. Each public
 * method takes the same path: log the call, run one procedure, map the returned rows or output
 * parameters into view models, then set Result to SuccessWithValue, or to Error with a
 * CommonCustomError. Paged lists send a page index and read the page size and total count back
 * from output parameters once the rows have been read. Exceptions thrown inside each method's try
 * block are logged and returned as an ExceptionError response, not rethrown. Integer codes from
 * the database become MediaType, TopicType and CommentType values through fixed if-else ladders;
 * unknown codes leave the property at its default.
 */
using PrivoRo.DataAccessLayer.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Discuss;
using PrivoRo.Utilities;
using PrivoRo.Models.Common;
using System.Data.Entity.Core.Objects;
using System.Web;

namespace PrivoRo.DataAccessLayer.Discuss
{
    /// <summary>
    /// All public methods share the single _dbContext created in the constructor, so every
    /// procedure call made through one instance goes through the same context object; callers check
    /// Result and Error_value on the returned response instead of catching exceptions.
    /// </summary>
    public class DiscussDAL
    {

        #region Data Members

        /// <summary>
        /// Set once in the constructor and used by every method; the generated USP_ function
        /// imports on this context run the stored procedures and return typed rows or fill
        /// ObjectParameter outputs.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so every DiscussDAL instance writes to the same NLog logger for this class; each
        /// method logs an Info line on entry and the caught exception on failure.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Constructor

        public DiscussDAL()
        {
            // Each new DiscussDAL gets its own PrivoRoEntities, so two instances do not share this
            // context or anything it tracks.
            this._dbContext = new PrivoRoEntities();
        }

        #endregion

        #region Public Methods

        // Start for Get Last Visit Topic Detail
        public CommonServiceResponse<AdvancedTopicViewModel> GetLastVisitTopicDetail(Int64 TopicId,Int64 UserId)
        {
            logger.Info("Data Access Layer: GetLastVisitTopicDetail function called.");

            // Built before the try block so the catch can still fill in Result and Error_value on
            // the same object and the single return below always has a response to hand back.
            CommonServiceResponse<AdvancedTopicViewModel> _Response = new CommonServiceResponse<AdvancedTopicViewModel>();
            try
            {
                // The procedure takes the user id first and the topic id second, the reverse of
                // this method's parameter order. FirstOrDefault keeps only the first row; any
                // further rows are ignored, and an empty result gives null.
                USP_GetLastVisitTopicDetail_Result result = _dbContext.USP_GetLastVisitTopicDetail(UserId, TopicId).FirstOrDefault();
                if (result != null)
                {
                    // Convert.ToInt64 turns a null TopicId into 0, so a row whose id is null, zero
                    // or negative falls to the NoDataFound branch exactly like an empty result.
                    if (Convert.ToInt64(result.TopicId) > 0)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(result.TopicId);
                        obj.Title = result.TopicTitle;
                        obj.Detail = result.TopicDescription;
                        // Code 1 maps to IMAGE and 2 to VIDEO; any other value, null included,
                        // leaves TopicMediaType as the new view model had it.
                        if (result.MediaType == 1) { obj.TopicMediaType = Models.Common.MediaType.IMAGE; }
                        else if (result.MediaType == 2) { obj.TopicMediaType = Models.Common.MediaType.VIDEO; }

                        obj.ImageURL = Convert.ToString(result.ImageURL);
                        obj.ImageURL_T = Convert.ToString(result.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(result.ImageURL_S);

                        // Convert.ToInt32 turns a null count into 0, so a topic with no recorded
                        // views or comments shows 0 instead of failing the whole call.
                        obj.ViewCount = Convert.ToInt32(result.ViewCount);
                        obj.CommentCount = Convert.ToInt32(result.CommentCount);
                        // CreatedDate is copied straight across here, without the null check and
                        // int cast that the list methods below apply to the same field.
                        obj.CreatedDate = result.CreatedDate;
                        // Publish is set only when the column is non-null; otherwise the property
                        // keeps its default, whereas the list methods write 0 explicitly in that
                        // case.
                        if (result.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(result.Publish);
                        }
                        obj.UserId = Convert.ToInt64(result.UserId);
                        obj.OwnerPicURL = result.ProfilePicURL;
                        obj.OwnerName = result.OwnerName;

                        // Codes 1, 2 and 3 map to Music, Discussion and OpenTalk; any other code
                        // leaves Type unset, so the caller sees the enum's default value.
                        if (result.Type == 1)
                        {
                            obj.Type = TopicType.Music;
                        }
                        else if (result.Type == 2)
                        {
                            obj.Type = TopicType.Discussion;
                        }
                        else if (result.Type == 3)
                        {
                            obj.Type = TopicType.OpenTalk;
                        }
                        obj.ModuleId = result.ModuleId;
                        // Success is reported only from this branch, after every field has been
                        // mapped, so a caller that sees SuccessWithValue always gets a filled view
                        // model with a positive TopicId.
                        _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                        _Response.Result_value = new AdvancedTopicViewModel();
                        _Response.Result_value = obj;
                    }
                    else
                    {
                        // A row without a usable topic id gets the same NoDataFound code and text
                        // as a missing row, so a caller cannot tell the two cases apart from the
                        // response.
                        _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                        _Response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = (int)CommonConstants.CommonErrorCodes.NoDataFound,
                            ErrorText = "Data not found."
                        };
                    }
                }
                else
                {
                    // Reached when the procedure returns no rows at all, for example when the user
                    // has no recorded visit for this topic id.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.NoDataFound,
                        ErrorText = "Data not found."
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception from the procedure call or the mapping lands here; it is logged
                // with its stack trace and turned into an ExceptionError response instead of
                // propagating.
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Last Visit Topic Detail

        // Start for Get Topic List For Find
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetFindTopicList(CommonPagingFilterRequest<int> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetFindTopicList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                // Output parameters the procedure fills: PageSize is chosen by the procedure, not
                // the request, and TotalRecords is the count across all pages.
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // Only the user id and the page index are sent; the request's int Filter value is
                // not passed to the procedure. The ObjectResult can be enumerated once, which the
                // foreach below does.
                ObjectResult<USP_GetFindTopicList_Result> dbObjList = _dbContext.USP_GetFindTopicList(UserId, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    // The loop reads every row before the output parameters are touched; Entity
                    // Framework fills output parameter values only after the result reader has
                    // been fully consumed, so moving the pgSize or totalRecords reads above this
                    // loop would lose them.
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;

                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        // CreatedDate is nullable in this row type; casting a null to int would
                        // throw, so a null date leaves the view model's default in place.
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        // A null Publish is written as 0 so every topic in the list carries an
                        // explicit publish value.
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerName = topic.OwnerName;
                        // This list maps Type and ModuleId but not MediaType or OwnerPicURL, so
                        // those two keep their defaults for rows returned here.
                        if (topic.Type == 1) { obj.Type = TopicType.Music; }
                        else if (topic.Type == 2) { obj.Type = TopicType.Discussion; }
                        else if (topic.Type == 3) { obj.Type = TopicType.OpenTalk; }
                        obj.ModuleId = topic.ModuleId;
                        objList.Add(obj);
                    }
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    // Example: if the procedure returns 10 rows and sets PageSize to 10 and
                    // TotalRecords to 35, the caller gets 10 items, PageIndex echoed from the
                    // request, RecordsPerPage 10 and TotalRecords 35, which is enough to work out
                    // that there are four pages.
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    // A null ObjectResult is reported as InvalidRequest rather than NoDataFound;
                    // an empty but non-null result still takes the success branch with an empty
                    // list.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Topic List For Find

        // Start for Get Search Topic List For Find
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFindTopicList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetSearchFindTopicList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // The procedure's media type argument is a string built from the filter's
                // TopicType: a null TopicType sends "1", otherwise the enum's integer value as
                // text, so a TopicType whose value is 2 is sent as "2".
                String mediaType = String.Empty;
                if (_Request.Filter.TopicType == null)
                {
                    mediaType = "1";
                }
                else
                {
                    mediaType = ((int)_Request.Filter.TopicType).ToString();
                }
                // The filter's SearchText is passed as is, with no trimming or empty check here;
                // matching is done entirely by the procedure, and paging works as in
                // GetFindTopicList.
                ObjectResult<USP_GetSearchFindTopicList_Result> dbObjList = _dbContext.USP_GetSearchFindTopicList(UserId, mediaType, _Request.Filter.SearchText, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;
                        // Unlike GetFindTopicList, this search also maps MediaType, the owner's
                        // profile picture and the latest comments for each topic.
                        if (topic.MediaType == 1) { obj.TopicMediaType = MediaType.IMAGE; }
                        else if (topic.MediaType == 2) { obj.TopicMediaType = MediaType.VIDEO; }
                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerPicURL = topic.ProfilePicURL;
                        obj.OwnerName = topic.OwnerName;

                        if (topic.Type == 1) { obj.Type = TopicType.Music; }
                        else if (topic.Type == 2) { obj.Type = TopicType.Discussion; }
                        else if (topic.Type == 3) { obj.Type = TopicType.OpenTalk; }
                        obj.ModuleId = topic.ModuleId;
                        // LatestComment arrives as an XML string holding a list of comments and is
                        // deserialized only when non-empty, so a topic without comments keeps
                        // LatestComment unset. Malformed XML throws inside the loop, and the catch
                        // below then fails the whole page with ExceptionError instead of skipping
                        // that one topic.
                        if (!string.IsNullOrEmpty(topic.LatestComment)) 
                        {
                            obj.LatestComment = GenericSerializer.XMLDeserializer<List<TopicCommentViewModel>>(topic.LatestComment);
                        }
                        objList.Add(obj);
                    }
                    // Paging values are copied only now, after the foreach has drained the result,
                    // for the same output-parameter reason as in GetFindTopicList.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Search Topic List For Find

        // Start for Get Topic Comment List
        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentList(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetTopicCommentList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
            try
            {
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The filter's TopicId and CommentId go to the procedure with the user id and page
                // index; how CommentId narrows or positions the page is decided inside the
                // procedure.
                ObjectResult<USP_GetTopicCommentList_Result> result = _dbContext.USP_GetTopicCommentList(UserId, _Request.Filter.TopicId, _Request.Filter.CommentId, _Request.PageIndex, pgSize, totalRecords);
                List<TopicCommentViewModel> commentList = new List<TopicCommentViewModel>();
                // Unlike the topic list methods, a null result is not treated as an error here:
                // the response below is still SuccessWithValue, just with an empty list.
                if (result != null)
                {
                    foreach (var comment in result)
                    {
                        TopicCommentViewModel obj = new TopicCommentViewModel();
                        obj.CommentId = Convert.ToInt64(comment.CommentId);
                        // Comment text comes back HTML-encoded and is decoded for the view model.
                        // For example, "&lt;b&gt;" becomes "<b>". Every comment read path here
                        // decodes the same way, so the text shape stays consistent across lists.
                        obj.CommentText = System.Web.HttpUtility.HtmlDecode(comment.CommentText);
                        // Codes 1 to 5 map to NORMAL, MUSIC, IMAGE, VIDEO and POLL in that order;
                        // any other code leaves CommentType at its default.
                        if (comment.CommentType == 1) { obj.CommentType = Models.Common.CommentType.NORMAL; }
                        else if (comment.CommentType == 2) { obj.CommentType = Models.Common.CommentType.MUSIC; }
                        else if (comment.CommentType == 3) { obj.CommentType = Models.Common.CommentType.IMAGE; }
                        else if (comment.CommentType == 4) { obj.CommentType = Models.Common.CommentType.VIDEO; }
                        else if (comment.CommentType == 5) { obj.CommentType = Models.Common.CommentType.POLL; }

                        obj.MediaURL = comment.MediaURL;
                        obj.MediaURL_T = comment.MediaURL_T;
                        obj.MediaURL_S = comment.MediaURL_S;
                        obj.CreatedDate = comment.CreatedDate;
                        obj.UserId = comment.UserId;
                        obj.UserName = comment.UserName;
                        obj.ProfilePicURL = comment.ProfilePicURL;
                        commentList.Add(obj);
                    }
                }
                // Set unconditionally after the loop, so every path through this method that
                // raises no exception reports success, including an empty comment list.
                _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                _Response.Result_value = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                _Response.Result_value.SearchResult = new List<TopicCommentViewModel>();
                _Response.Result_value.SearchResult = commentList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Read after the loop for the same output-parameter reason as in the topic lists;
                // RecordsPerPage and TotalRecords come from the procedure, not from the request.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Topic Comment List

        // Start for Get Topic Comment List For Notification
        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentListForNotification(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetTopicCommentListForNotification function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
            try
            {
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                // LatestCount is a third output parameter beside the two paging outputs; like them
                // it holds a value only after the rows have been read.
                ObjectParameter latestCount = new ObjectParameter("LatestCount", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The argument order is user id, topic id, comment id, page index, then
                // latestCount before pgSize and totalRecords; the order must match the procedure's
                // signature because the outputs are matched by position in this generated call.
                ObjectResult<USP_GetTopicCommentListForNotification_Result> result = _dbContext.USP_GetTopicCommentListForNotification(UserId, _Request.Filter.TopicId, _Request.Filter.CommentId, _Request.PageIndex, latestCount, pgSize, totalRecords);
                List<TopicCommentViewModel> commentList = new List<TopicCommentViewModel>();
                if (result != null)
                {
                    foreach (var comment in result)
                    {
                        TopicCommentViewModel obj = new TopicCommentViewModel();
                        obj.CommentId = Convert.ToInt64(comment.CommentId);
                        // Decoded the same way as in GetTopicCommentList, so comments read through
                        // either method have the same text form.
                        obj.CommentText = System.Web.HttpUtility.HtmlDecode(comment.CommentText);
                        if (comment.CommentType == 1) { obj.CommentType = Models.Common.CommentType.NORMAL; }
                        else if (comment.CommentType == 2) { obj.CommentType = Models.Common.CommentType.MUSIC; }
                        else if (comment.CommentType == 3) { obj.CommentType = Models.Common.CommentType.IMAGE; }
                        else if (comment.CommentType == 4) { obj.CommentType = Models.Common.CommentType.VIDEO; }
                        else if (comment.CommentType == 5) { obj.CommentType = Models.Common.CommentType.POLL; }

                        obj.MediaURL = comment.MediaURL;
                        obj.MediaURL_T = comment.MediaURL_T;
                        obj.MediaURL_S = comment.MediaURL_S;
                        obj.CreatedDate = comment.CreatedDate;
                        obj.UserId = comment.UserId;
                        obj.UserName = comment.UserName;                        
                        obj.ProfilePicURL = comment.ProfilePicURL;
                        commentList.Add(obj);
                    }
                }
                _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                _Response.Result_value = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                _Response.Result_value.SearchResult = new List<TopicCommentViewModel>();
                _Response.Result_value.SearchResult = commentList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                // The only difference in the returned container from GetTopicCommentList is this
                // extra LatestCount value.
                _Response.Result_value.LatestCount = Convert.ToInt32(latestCount.Value);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Topic Comment List For Notification

        // Start for Get Topic Latest Comment List
        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicLatestCommentList(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetTopicLatestCommentList function called.");
            // The null-conditional operator keeps this log line from throwing when Filter is null;
            // the call below still dereferences Filter, and that throw happens inside the try and
            // is returned as ExceptionError.
            logger.Info("Topic Id - " + _Request.Filter?.TopicId);

            CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>>();
            try
            {
                // Only LatestCount is an output here; this procedure gets no page index and fills
                // no page size or total count.
                ObjectParameter latestCount = new ObjectParameter("LatestCount", typeof(int));
                // Takes the user id, topic id and comment id, and returns the comments the
                // procedure selects as latest for that topic relative to that comment.
                ObjectResult<USP_GetTopicLatestCommentList_Result> result = _dbContext.USP_GetTopicLatestCommentList(UserId, _Request.Filter.TopicId, _Request.Filter.CommentId, latestCount);
                List<TopicCommentViewModel> commentList = new List<TopicCommentViewModel>();
                if (result != null)
                {
                    foreach (var comment in result)
                    {
                        // Logs each returned CommentId as the rows are read, so the log shows
                        // exactly which comments this call handed back.
                        logger.Info("Topic Id - " + comment.CommentId);
                        TopicCommentViewModel obj = new TopicCommentViewModel();
                        obj.CommentId = Convert.ToInt64(comment.CommentId);
                        obj.CommentText = System.Web.HttpUtility.HtmlDecode(comment.CommentText);
                        if (comment.CommentType == 1) { obj.CommentType = Models.Common.CommentType.NORMAL; }
                        else if (comment.CommentType == 2) { obj.CommentType = Models.Common.CommentType.MUSIC; }
                        else if (comment.CommentType == 3) { obj.CommentType = Models.Common.CommentType.IMAGE; }
                        else if (comment.CommentType == 4) { obj.CommentType = Models.Common.CommentType.VIDEO; }
                        else if (comment.CommentType == 5) { obj.CommentType = Models.Common.CommentType.POLL; }

                        obj.MediaURL = comment.MediaURL;
                        obj.MediaURL_T = comment.MediaURL_T;
                        obj.MediaURL_S = comment.MediaURL_S;
                        obj.CreatedDate = comment.CreatedDate;
                        obj.UserId = comment.UserId;
                        obj.UserName = comment.UserName;
                        obj.ProfilePicURL = comment.ProfilePicURL;
                        commentList.Add(obj);
                    }
                }
                _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                _Response.Result_value = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                _Response.Result_value.SearchResult = new List<TopicCommentViewModel>();
                _Response.Result_value.SearchResult = commentList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // RecordsPerPage and TotalRecords are never set here, so they keep the container's
                // defaults; PageIndex is echoed from the request even though the procedure
                // receives no page index.
                _Response.Result_value.LatestCount = Convert.ToInt32(latestCount.Value);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Topic Latest Comment List

        // Start for Get User Topic List
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetUserTopicList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // Same media type rule as GetSearchFindTopicList: a null TopicType sends "1",
                // otherwise the enum's integer value as text.
                String mediaType = String.Empty;
                if (_Request.Filter.TopicType == null)
                {
                    mediaType = "1";
                }
                else
                {
                    mediaType = ((int)_Request.Filter.TopicType).ToString();
                }

                // SubModuleId is narrowed to 0, 1 or 2 before the call: 1 and 2 pass through, and
                // anything else, for example 5 or null, is sent as 0.
                int subModuleId = 0;
                if (_Request.Filter.SubModuleId == 1)
                {
                    subModuleId = 1;
                }
                else if(_Request.Filter.SubModuleId == 2)
                {
                    subModuleId = 2;
                }
                // Logs the media type string actually sent, which makes the "1" default for a null
                // TopicType visible in the log.
                logger.Info(mediaType);
                // The owner whose topics are listed is the calling UserId; ModuleId from the
                // filter is not sent, only the media type, sub-module and page index.
                ObjectResult<USP_GetUserTopicList_Result> dbObjList = _dbContext.USP_GetUserTopicList(UserId, mediaType, subModuleId, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;
                        if (topic.MediaType == 1) { obj.TopicMediaType = MediaType.IMAGE; }
                        else if (topic.MediaType == 2) { obj.TopicMediaType = MediaType.VIDEO; }
                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerPicURL = topic.ProfilePicURL;
                        obj.OwnerName = topic.OwnerName;
                        // The raw XML is logged before deserializing, so a value that fails to
                        // parse is already in the log next to the exception the catch below
                        // records.
                        if (!string.IsNullOrEmpty(topic.LatestComment))
                        {
                            logger.Info(topic.LatestComment);
                            obj.LatestComment = GenericSerializer.XMLDeserializer<List<TopicCommentViewModel>>(topic.LatestComment);
                        }
                        // Convert.ToInt64 turns null like data into 0, so a topic no one has liked
                        // gets LikeCount 0 and UserLikeStatus 0. This list maps neither Type nor
                        // ModuleId.
                        obj.LikeCount = Convert.ToInt64(topic.LikeCount);
                        obj.UserLikeStatus = Convert.ToInt64(topic.UserLikeStatus);
                        objList.Add(obj);
                    }
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    // Paging outputs are read after the foreach, following the same rule as the
                    // other list methods.
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting topic list."
                };
            }
            return _Response;
        }
        // End for Get User Topic List

        // Start for Create Topic
        public CommonServiceResponse<Int64> CreateTopic(TopicViewModel _Request, Int64 UserId, String IPAddress)
        {
            logger.Info("Data Access Layer: CreateTopic function called.");

            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();
            try
            {
                // Three outputs: TopicId holds the new id on success, and ErrorCode and ErrorText
                // carry the procedure's own reason on failure.
                ObjectParameter topicId = new ObjectParameter("TopicId", typeof(Int64));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));
                // A null TopicMediaType is sent as 0; otherwise the enum's integer value is sent.
                int mediaType = 0;
                if (_Request.TopicMediaType != null)
                {
                    mediaType = (int)_Request.TopicMediaType;
                }
                // The calling UserId is sent as the creator next to _Request.ToUserId and the
                // caller-supplied IP address; no result set is read, only the output parameters.
                _dbContext.USP_CreateModuleTopic(_Request.Title, _Request.Detail, mediaType, _Request.ImageURL, _Request.ImageURL_T, _Request.ImageURL_S, (int)_Request.Type, _Request.ModuleId, UserId, _Request.ToUserId, IPAddress, topicId, errorCode, errorText);
                // A positive TopicId output is the only success signal. Any other value is a
                // failure, and the procedure's ErrorCode and ErrorText are passed straight to the
                // caller instead of a fixed code.
                if (Convert.ToInt64(topicId.Value) > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    // The new topic's id becomes the result value, so the caller can open or link
                    // to the topic without another lookup.
                    _Response.Result_value = Convert.ToInt64(topicId.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Reached for exceptions such as a failed procedure call; the error code is then
                // the generic ExceptionError rather than the procedure's ErrorCode.
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in adding topic."
                };
            }
            return _Response;
        }
        // End for Create Topic

        // Start for Update Topic
        public CommonServiceResponse<bool> UpdateTopic(TopicViewModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: CreateTopic function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                // Result is the success flag filled by the procedure, with ErrorCode and ErrorText
                // explaining a failure.
                ObjectParameter result = new ObjectParameter("Result", typeof(int));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));
                // Same rule as CreateTopic: a null TopicMediaType is sent as 0.
                int mediaType = 0;
                if (_Request.TopicMediaType != null)
                {
                    mediaType = (int)_Request.TopicMediaType;
                }
                logger.Info(mediaType);
                // Sends the topic id, the new text, the media type, all three image URLs and
                // IsPicChanged unchanged, plus the calling UserId; whether that user may edit the
                // topic is checked only inside the procedure.
                _dbContext.USP_UpdateTopicDetail(_Request.TopicId, _Request.Title, _Request.Detail, mediaType, _Request.ImageURL, _Request.ImageURL_T, _Request.ImageURL_S, _Request.IsPicChanged, UserId, result, errorCode, errorText);
                // A positive Result is success; zero or below is failure, and the procedure's
                // ErrorCode and ErrorText reach the caller as they are.
                if (Convert.ToInt32(result.Value) > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in updating the topic."
                };
            }
            return _Response;
        }
        // End for Update Topic

        // Start for Delete Topic
        public CommonServiceResponse<bool> DeleteTopic(Int64 _TopicId, Int64 UserId)
        {
            logger.Info("Data Access Layer: DeleteTopic function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter result = new ObjectParameter("Result", typeof(int));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));
                // Topic id comes first and user id second here, while DeleteComment passes the
                // user id first; each call must follow its own procedure's parameter order.
                _dbContext.USP_DeleteTopic(_TopicId, UserId, result, errorCode, errorText);
                // Success follows the same positive Result rule as UpdateTopic; failures pass the
                // procedure's own code and text through.
                if (Convert.ToInt32(result.Value) > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in deleting the topic."
                };
            }
            return _Response;
        }
        // End for Delete Topic

        // Start for Make Topic Publish/UnPublish
        public CommonServiceResponse<bool> MakeTopicPublishUnPublish(MakePublishUnPublishRequest _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: MakeTopicPublishUnPublish function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                // status is true only when Publish equals the Publish constant; every other value,
                // including any unexpected number, is sent as false and so unpublishes.
                bool status = false;
                if (_Request.Publish == (int)CommonConstants.Publish.Publish)
                {
                    status = true;
                }
                // The request's ModuleId is the identifier sent with the user id and flag. The
                // function import's return value is converted to int and must be above zero for
                // success.
                int result = Convert.ToInt32(_dbContext.USP_UpdateTopicPublishInfo(UserId, _Request.ModuleId, status));
                if (result > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = true;
                }
                else
                {
                    // This failure carries a fixed ExceptionError code and message, unlike
                    // CreateTopic and UpdateTopic, which pass on the procedure's own error
                    // outputs.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                        ErrorText = "Error in updating topic publish detail."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in updating publish detail."
                };
            }
            return _Response;
        }
        // End for Make Topic Publish/UnPublish

        // Start for Create Comment
        public CommonServiceResponse<TopicCommentViewModel> CreateComment(TopicCommentViewModel _Request, Int64 UserId, int UserTimeStamp, String IPAddress, out Int64 NotificationId)
        {
            logger.Info("Data Access Layer: CreateComment function called.");
            // The out parameter is assigned before the try so it is definitely set on every path,
            // the exception path included; it stays 0 unless the comment is created.
            NotificationId = 0;
            CommonServiceResponse<TopicCommentViewModel> _Response = new CommonServiceResponse<TopicCommentViewModel>();
            try
            {
                ObjectParameter commentId = new ObjectParameter("CommentId", typeof(Int64));
                // NotificationId is filled by the procedure alongside the new CommentId and
                // returned to the caller through the out parameter.
                ObjectParameter notificationId = new ObjectParameter("NotificationId", typeof(Int64));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));                
                // UserTimeStamp and IPAddress go to the procedure with the comment fields;
                // FirstOrDefault keeps the one returned row that describes the saved comment.
                USP_CreateTopicComment_Result result = _dbContext.USP_CreateTopicComment(UserId, _Request.TopicId, _Request.CommentText, (int)_Request.CommentType, _Request.MediaURL, _Request.MediaURL_T, _Request.MediaURL_S, UserTimeStamp, IPAddress, commentId, notificationId, errorCode, errorText).FirstOrDefault();
                // Success is judged by the CommentId output, not by the row; the branch below then
                // reads from the row, so the procedure is expected to return it whenever CommentId
                // is positive.
                if (Convert.ToInt64(commentId.Value) > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    // The notification id reaches the caller only on success, so a failed create
                    // always leaves NotificationId at 0.
                    NotificationId = Convert.ToInt64(notificationId.Value);
                    _Response.Result_value = new TopicCommentViewModel();
                    _Response.Result_value.CommentId = Convert.ToInt64(result.CommentId);
                    // Decoded like the comment list reads, so a newly created comment has the same
                    // text form as it will have when listed later.
                    _Response.Result_value.CommentText = System.Web.HttpUtility.HtmlDecode(result.CommentText);
                    if (result.CommentType == 1) { _Response.Result_value.CommentType = Models.Common.CommentType.NORMAL; }
                    else if (result.CommentType == 2) { _Response.Result_value.CommentType = Models.Common.CommentType.MUSIC; }
                    else if (result.CommentType == 3) { _Response.Result_value.CommentType = Models.Common.CommentType.IMAGE; }
                    else if (result.CommentType == 4) { _Response.Result_value.CommentType = Models.Common.CommentType.VIDEO; }
                    else if (result.CommentType == 5) { _Response.Result_value.CommentType = Models.Common.CommentType.POLL; }
                    // ProfilePicURL is not mapped for the created comment, unlike the list
                    // methods, so it keeps its default in this response.
                    _Response.Result_value.MediaURL = result.MediaURL;
                    _Response.Result_value.MediaURL_T = result.MediaURL_T;
                    _Response.Result_value.MediaURL_S = result.MediaURL_S;
                    _Response.Result_value.CreatedDate = result.CreatedDate;
                    _Response.Result_value.UserId = result.UserId;
                    _Response.Result_value.UserName = result.UserName;
                }
                else
                {
                    // Failure reports the procedure's own ErrorCode and ErrorText, for example
                    // when the procedure rejects the topic id.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in adding comment."
                };
            }
            return _Response;
        }
        // End for Create Comment

        // Start for Delete Comment
        public CommonServiceResponse<bool> DeleteComment(Int64 CommentId, Int64 UserId)
        {
            logger.Info("Data Access Layer: DeleteComment function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter result = new ObjectParameter("Result", typeof(int));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));
                // User id comes first and comment id second for this procedure; whether the user
                // may delete the comment is decided inside the procedure.
                _dbContext.USP_DeleteComment(UserId, CommentId, result, errorCode, errorText);
                // Same success rule as DeleteTopic: a positive Result output is success, anything
                // else passes the procedure's code and text through.
                if (Convert.ToInt32(result.Value) > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in deleting the comment."
                };
            }
            return _Response;
        }
        // End for Delete Comment

        // Start for Get My Thread List
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetMyThreadList(CommonPagingFilterRequest<int> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetMyThreadList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // Sends only the user id and page index; the request's int Filter is not used, and
                // the page size comes back from the procedure.
                ObjectResult<USP_MyThreadList_Result> dbObjList = _dbContext.USP_MyThreadList(UserId, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;
                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        // Same null handling as the other lists: a null date keeps the default,
                        // and a null Publish becomes 0 below.
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerName = topic.OwnerName;
                        // Type and ModuleId are mapped, but media type, owner picture and latest
                        // comments are not read for this list.
                        if (topic.Type == 1) { obj.Type = TopicType.Music; }
                        else if (topic.Type == 2) { obj.Type = TopicType.Discussion; }
                        else if (topic.Type == 3) { obj.Type = TopicType.OpenTalk; }
                        obj.ModuleId = topic.ModuleId;
                        objList.Add(obj);
                    }
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    // Paging outputs are read only after the foreach has consumed every row.
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get My Thread List

        // Start for Get Search My Thread List
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchMyThreadList(CommonPagingFilterRequest<String> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetSearchMyThreadList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // _Request.Filter is the raw search string and is passed as is, with no trimming
                // or empty check here; the rest matches GetMyThreadList.
                ObjectResult<USP_SearchMyThreadList_Result> dbObjList = _dbContext.USP_SearchMyThreadList(UserId, _Request.Filter, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;
                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerName = topic.OwnerName;
                        // Same 1, 2, 3 ladder as the other topic lists; any other code leaves Type
                        // at its default.
                        if (topic.Type == 1) { obj.Type = TopicType.Music; }
                        else if (topic.Type == 2) { obj.Type = TopicType.Discussion; }
                        else if (topic.Type == 3) { obj.Type = TopicType.OpenTalk; }
                        obj.ModuleId = topic.ModuleId;
                        objList.Add(obj);
                    }
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    // Paging outputs are read after the rows for the same reason as in
                    // GetFindTopicList.
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting list."
                };
            }
            return _Response;
        }
        // End for Get Search My Thread List

        // Start for Get User Topic List For Redeem Beat
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList_RedeemBeat(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetUserTopicList_RedeemBeat function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            try
            {
                List<AdvancedTopicViewModel> objList = new List<AdvancedTopicViewModel>();
                ObjectParameter pgSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));                
                // Only the user id and page index are sent; the ModuleIdRequestModel filter is not
                // used here.
                ObjectResult<USP_GetTopicListForRedeemBeat_Result> dbObjList = _dbContext.USP_GetTopicListForRedeemBeat(UserId, _Request.PageIndex, pgSize, totalRecords);
                if (dbObjList != null)
                {
                    foreach (var topic in dbObjList)
                    {
                        AdvancedTopicViewModel obj = new AdvancedTopicViewModel();
                        obj.TopicId = Convert.ToInt64(topic.TopicId);
                        obj.Title = topic.TopicTitle;
                        obj.Detail = topic.TopicDescription;
                        obj.ImageURL = Convert.ToString(topic.ImageURL);
                        obj.ImageURL_T = Convert.ToString(topic.ImageURL_T);
                        obj.ImageURL_S = Convert.ToString(topic.ImageURL_S);

                        obj.ViewCount = Convert.ToInt32(topic.ViewCount);
                        obj.CommentCount = Convert.ToInt32(topic.CommentCount);
                        if (topic.CreatedDate != null)
                        {
                            obj.CreatedDate = (int)topic.CreatedDate;
                        }
                        if (topic.Publish != null)
                        {
                            obj.Publish = Convert.ToInt32(topic.Publish);
                        }
                        else
                        {
                            obj.Publish = 0;
                        }
                        // This mapping sets no Type, ModuleId, media type or LatestComment, so
                        // those properties keep their defaults for every row returned.
                        obj.UserId = Convert.ToInt64(topic.UserId);
                        obj.OwnerName = topic.OwnerName;
                        objList.Add(obj);
                    }
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = objList;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(pgSize.Value);
                    // Paging values come from the output parameters once the loop has drained the
                    // result.
                    _Response.Result_value.TotalRecords = Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.InvalidRequest,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in getting topic list."
                };
            }
            return _Response;
        }
        // End for Get User Topic List For Redeem Beat

        // Start for Make Topic Like/UnLike
        public CommonServiceResponse<Int64> MakeTopicLikeUnlike(ModuleIdRequestModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: MakeTopicLikeUnlike function called.");

            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();
            try
            {
                // Only SubModuleId 1 is passed through; every other value, including 2 and null,
                // is sent as 0. GetUserTopicList, by contrast, also passes 2 through.
                int subModuleId = 0;
                if (_Request.SubModuleId == 1)
                {
                    subModuleId = 1;
                }
                ObjectParameter ID = new ObjectParameter("ID", typeof(Int64));
                ObjectParameter errorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorText = new ObjectParameter("ErrorText", typeof(string));
                // The function import's return value is converted to int and must be positive for
                // success; the ID output is then returned as the result value.
                int result = Convert.ToInt32(_dbContext.USP_LikeOrUnlikeTopic(UserId, _Request.ModuleId, subModuleId, ID, errorCode, errorText));
                if (result > 0)
                {
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.SuccessWithValue;
                    _Response.Result_value = Convert.ToInt64(ID.Value);
                }
                else
                {
                    // Failure reports a fixed ExceptionError code and text, the same as the
                    // exception branch below, so the two failure kinds look alike to the caller.
                    _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                        ErrorText = "Error in updating detail."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)CommonConstants.ServiceOperationResult.Error;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)CommonConstants.CommonErrorCodes.ExceptionError,
                    ErrorText = "Error in updating detail."
                };
            }
            return _Response;
        }
        // End for Make Topic Like/UnLike

        #endregion
    }
}
