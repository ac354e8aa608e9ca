/*
 * Wraps the article stored procedures behind one Entity Framework context and turns their results
 * into service responses. Each public method logs its entry, calls one function import on the
 * shared _dbContext, and then does one of two things: it maps the returned rows into
 * ReadDetailViewModel objects, or it reads the procedure's output parameters. The outcome goes
 * into a CommonServiceResponse, where Result is 1 with Result_value on success and 0 with a
 * CommonCustomError otherwise. Exceptions raised inside the try blocks are logged and reported as
 * Internal_Error instead of being thrown to the caller. The methods share only the context and the
 * logger, and no call order between them is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Common;
using PrivoRo.Models.Read;
using PrivoRo.DataAccessLayer.DataModel;
using System.Data.Entity.Core.Objects;
using PrivoRo.Models.Rating;

namespace PrivoRo.DataAccessLayer.Read
{
    /// <summary>
    /// Each instance owns its own context, so the object's lifetime decides how long that context
    /// and its connection resources live. Calls made on one instance all go through the same
    /// context.
    /// </summary>
    public class ReadDAL
    {
        /// <summary>
        /// Created once in the constructor and used by every method of this instance. Result sets
        /// come back as ObjectResult readers tied to this context. Each method enumerates its
        /// reader before it returns, so nothing handed to a caller still depends on an open reader.
        /// </summary>
        PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so every ReadDAL instance writes through the same NLog logger. Info entries
        /// trace method entry, and Error entries carry the exception caught in each method.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public ReadDAL()
        {
            // The context is built here rather than passed in, so every method depends on the
            // connection settings that PrivoRoEntities resolves for itself.
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// Get User's Related article list
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Returns one page of a user's own articles. UserId and PageIndex go into
            // USP_GetUserArticleList, and the procedure reports PageSize and TotalRecords back
            // through output parameters. Unlike the favourite and general lists, this mapping
            // fills Publish and leaves FavouriteId untouched.
            logger.Info("Data Access Layer: GetUserArticleList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            try
            {
                List<ReadDetailViewModel> _ResultList = new List<ReadDetailViewModel>();

                // Both output parameters start without a value and are filled by the procedure.
                // They are read only after the foreach at 42 has consumed every row, because
                // Entity Framework populates output parameters of a function import only once its
                // result reader has been read to the end.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // The ObjectResult is a forward-only reader that can be enumerated a single time.
                // A second foreach over it would throw, so all rows are mapped in one pass.
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetUserArticleList_Result> result = _dbContext.USP_GetUserArticleList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                // A result with no rows is still non-null. For a page past the end, this path
                // returns Result 1, an empty SearchResult and whatever TotalRecords the procedure
                // set. Only a null result takes the Fetch_Failed branch.
                if (result != null)
                {
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetUserArticleList_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        // Convert.ToInt32 yields 0 for a null value, so an article with no
                        // recorded views reports a count of 0 rather than failing.
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        // CreatedDate is copied only when present. Otherwise the model keeps the
                        // default its type gives CreatedDate.
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // A missing publish flag is stored as 0 explicitly. A flag that is present
                        // is converted with Convert.ToInt32.
                        if (r.Publish != null)
                        {
                            _Article.Publish = Convert.ToInt32(r.Publish);
                        }
                        else
                        {
                            _Article.Publish = 0;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            // AvgRating is left at the model's default when the row carries no
                            // average, and is converted to float otherwise.
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // UserRating arrives as an XML string that deserializes into a list,
                            // and only its first element is kept. If the XML yields an empty list,
                            // indexing [0] throws, the catch at 88 takes over, and the whole page
                            // is reported as Internal_Error.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        _ResultList.Add(_Article);
                    }
                    // Result and Result_value are set only after every row has been mapped. An
                    // exception on any row jumps to the catch before this point, so a caller never
                    // receives a partially filled page.
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    _ServiceResponse.Result_value.SearchResult = _ResultList;
                    // PageSize and TotalRecords are passed through as the procedure set them, and
                    // no page count is derived here. For example, PageIndex 2 with PageSize 10 and
                    // TotalRecords 35 reaches the caller as exactly those three numbers.
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    // The Fetch_Failed code separates a missing result object from the
                    // Internal_Error used for exceptions, so callers can tell the two failures
                    // apart.
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller sees the fixed text below, not the
                // exception message.
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article list." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Add New Article
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<ModuleIdRequestModel> AddNewArticle(ReadDetailViewModel _Request, long UserId, string IPAddress)
        {
            // Inserts an article through USP_InsertArticleDetail using the request's title,
            // description and related link, plus the acting user and the caller's IP address. The
            // new key comes back in the ArticleID output parameter, and any failure detail comes
            // back in ErrorCode and ErrorText.
            logger.Info("Data Access Layer: AddNewArticle function called.");
            CommonServiceResponse<ModuleIdRequestModel> _ServiceResponse = new CommonServiceResponse<ModuleIdRequestModel>();
            try
            {
                // The three ObjectParameters are out values filled by the procedure. Their
                // declared CLR types decide how Entity Framework reads the returned values.
                ObjectParameter ID = new ObjectParameter("ArticleID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                _dbContext.USP_InsertArticleDetail(UserId, _Request.ArticleTitle, _Request.Description, _Request.RelatedLink, IPAddress, ID, ErrorCode, ErrorText);

                // A positive ID is the only success test, so 0 or a negative value counts as
                // failure regardless of what ErrorCode holds. For example, an ID of 57 becomes
                // ModuleId 57 in the response.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = new ModuleIdRequestModel() { ModuleId = Convert.ToInt64(ID.Value) };
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    // On failure the procedure's own ErrorCode and ErrorText are handed to the
                    // caller unchanged, instead of a CustomErrorCodes value chosen here.
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in adding article." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get manage article detail
        /// </summary>
        /// <param name="_ArticleId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<ReadDetailViewModel> GetManageArticleDetail(long _ArticleId, long UserId)
        {
            // Loads a single article for editing by calling USP_GetArticleDetail with true as its
            // first argument. GetArticleDetail and GetLastVisitArticleDetail pass false to the
            // same procedure and read the same result shape. This method alone reports a missing
            // article as Data_Not_Found by counting rows.
            logger.Info("Data Access Layer: GetManageArticleDetail function called.");
            CommonServiceResponse<ReadDetailViewModel> _ServiceResponse = new CommonServiceResponse<ReadDetailViewModel>();
            try
            {
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result> result = _dbContext.USP_GetArticleDetail(true, _ArticleId, UserId);

                if (result != null)
                {
                    // Counts the rows seen, because an empty ObjectResult is not null. Without the
                    // counter, an unknown article id would return a blank model with Result 1.
                    int recordcounter = 0;
                    ReadDetailViewModel _ArticleResult = new ReadDetailViewModel();
                    // The same model object is filled for every row. If several rows come back,
                    // the last row's values win. AvgRating and UserRating are skipped when null,
                    // so those two fields can keep values from an earlier row.
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result r in result)
                    {
                        recordcounter++;
                        _ArticleResult.ArticleId = r.ArticleId;
                        _ArticleResult.ArticleTitle = r.ArticleTitle;
                        _ArticleResult.Description = r.ArticleDescription;
                        _ArticleResult.RelatedLink = r.RelatedLink;
                        _ArticleResult.PicURL = Convert.ToString(r.ProfilePicURL);
                        _ArticleResult.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _ArticleResult.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _ArticleResult.TotalViewCount = Convert.ToInt32(r.TotalViewed);
                        _ArticleResult.FavouriteId = r.FavoriteArticleId;
                        _ArticleResult.Publish = Convert.ToInt32(r.Publish);
                        _ArticleResult.CreatedDate = r.CreatedDate;
                        _ArticleResult.OwnerId = r.UserId;
                        _ArticleResult.OwnerName = r.UserName;
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _ArticleResult.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // As in the list methods, only the first rating in the deserialized
                            // XML list is kept. An empty list throws, and the catch at 194 turns
                            // that into Internal_Error.
                            _ArticleResult.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                    }
                    // For example, one matching row makes recordcounter 1 and returns the model.
                    // Zero rows leave it at 0 and report Data_Not_Found, without assigning a
                    // Result_value.
                    if (recordcounter > 0)
                    {
                        _ServiceResponse.Result = 1;
                        _ServiceResponse.Result_value = _ArticleResult;
                    }
                    else
                    {
                        _ServiceResponse.Result = 0;
                        _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Data_Not_Found, ErrorText = "Data not found." };
                    }
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article detail." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get update article detail
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> UpdateArticleDetail(ReadDetailViewModel _Request, long UserId)
        {
            // Updates title, description and related link for the given ArticleId as the given
            // UserId through USP_UpdateArticleDetail. The procedure reports its outcome in the
            // Result output parameter, with failure detail in ErrorCode and ErrorText.
            logger.Info("Data Access Layer: UpdateArticleDetail function called.");
            CommonServiceResponse<bool> _ServiceResponse = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                _dbContext.USP_UpdateArticleDetail(UserId, _Request.ArticleId, _Request.ArticleTitle, _Request.Description, _Request.RelatedLink, Result, ErrorCode, ErrorText);

                // The procedure's Result value must be positive for success; 0 or below counts as
                // failure. The value is converted with Convert.ToInt64 even though the parameter
                // is declared as int, which does not change the comparison.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = true;
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    // As in AddNewArticle, the procedure's error code and text reach the caller as
                    // they are.
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in updating article." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Delete article detail
        /// </summary>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteArticle(long _ArticleId, long UserId)
        {
            // Deletes an article through USP_DeleteArticle. Unlike the other procedures, this one
            // takes the article id before the user id. Success and failure are signalled through
            // the same Result, ErrorCode and ErrorText outputs used by UpdateArticleDetail.
            logger.Info("Data Access Layer: DeleteArticle function called.");
            CommonServiceResponse<bool> _ServiceResponse = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                _dbContext.USP_DeleteArticle(_ArticleId, UserId, Result, ErrorCode, ErrorText);

                // A positive Result is success. Any other value returns the procedure's ErrorCode
                // and ErrorText with Result 0.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = true;
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in deleting the article." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Make article publish or unpublish
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> MakeArticlePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            // Sets an article's published state through USP_UpdateArticlePublishInfo. The integer
            // flag in the request is mapped to a boolean first, and there are no output
            // parameters, so the function import's return value is the only outcome signal.
            logger.Info("Data Access Layer: MakeArticlePublishUnPublish function called.");
            CommonServiceResponse<bool> _ServiceResponse = new CommonServiceResponse<bool>();
            try
            {
                bool Publish = false;
                // Only the exact PublishUnpublishFlag.Publish value yields true. Every other
                // integer, including values outside the enum, is treated as unpublish.
                if (_Request.Publish == (int)PublishUnpublishFlag.Publish)
                {
                    Publish = true;
                }
                // The function import returns an int, and any value above 0 is success. Because
                // the procedure gives no error detail, failure is always reported here with the
                // generic Internal_Error code and a fixed text.
                if (Convert.ToInt32(_dbContext.USP_UpdateArticlePublishInfo(UserId, _Request.ModuleId, Publish)) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = true;
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in updating article publish detail." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in updating publish detail." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get user's favorite article list
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserFavoriteArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Returns one page of the articles a user has marked as favourite, via
            // USP_GetUserFavouriteArticlesList. The mapping matches GetUserArticleList except that
            // FavouriteId is filled and Publish is not. PageSize and TotalRecords again come from
            // output parameters read after the loop.
            logger.Info("Data Access Layer: GetUserFavoriteArticleList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            try
            {
                List<ReadDetailViewModel> _ResultList = new List<ReadDetailViewModel>();

                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // The result must be fully enumerated before PageSize and TotalRecords at 363 and
                // 364 hold the procedure's values.
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetUserFavouriteArticlesList_Result> result = _dbContext.USP_GetUserFavouriteArticlesList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetUserFavouriteArticlesList_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        // Convert.ToInt64 turns a null favourite id into 0. Here FavouriteId is 0
                        // whenever the row carries no favourite id, rather than null.
                        _Article.FavouriteId = Convert.ToInt64(r.FavoriteArticleId);
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // An empty deserialized rating list throws at [0], and the whole page
                            // falls into the catch at 372.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        _ResultList.Add(_Article);
                    }

                    // Success is reported for any non-null result, including a page with no
                    // favourites, where SearchResult is an empty list.
                    _ServiceResponse.Result = 1;

                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    _ServiceResponse.Result_value.SearchResult = _ResultList;
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting user favorite article list." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get user's favorite searched article list
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetSearchFavoriteArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Like GetUserFavoriteArticleList, but also passes the request's Filter text into
            // USP_GetSerachFavouriteArticlesList, so the procedure can narrow the favourites.
            // Filter is handed over as it is, without ToString, so a null Filter reaches the
            // procedure as null instead of throwing here.
            logger.Info("Data Access Layer: GetSearchFavoriteArticleList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            try
            {
                List<ReadDetailViewModel> _ResultList = new List<ReadDetailViewModel>();

                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // The result is read once in the foreach below. The output parameters are only
                // read afterwards, at 433 and 434.
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetSerachFavouriteArticlesList_Result> result = _dbContext.USP_GetSerachFavouriteArticlesList(UserId, _Request.Filter, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetSerachFavouriteArticlesList_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        _Article.FavouriteId = Convert.ToInt64(r.FavoriteArticleId);
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // As elsewhere, only the first deserialized rating is kept, and an
                            // empty list sends the call into the catch at 442.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        _ResultList.Add(_Article);
                    }

                    _ServiceResponse.Result = 1;

                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    _ServiceResponse.Result_value.SearchResult = _ResultList;
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                // The exception path reuses the same text as the null-result branch, but with the
                // Internal_Error code instead of Fetch_Failed.
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in fetching data." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get all article list
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Returns one page of the general article list through USP_GetArticleList. UserId is
            // still passed so that per-user columns such as FavoriteArticleId and UserRating can
            // be filled for that user. The row mapping and paging fields match
            // GetUserFavoriteArticleList.
            logger.Info("Data Access Layer: GetArticleList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            try
            {
                List<ReadDetailViewModel> _ResultList = new List<ReadDetailViewModel>();

                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetArticleList_Result> result = _dbContext.USP_GetArticleList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetArticleList_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        // A row with no favourite id for this user maps to FavouriteId 0, because
                        // Convert.ToInt64 of null is 0.
                        _Article.FavouriteId = Convert.ToInt64(r.FavoriteArticleId);
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // An empty rating list here also ends the whole call in the catch at
                            // 512 instead of skipping the one row.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        _ResultList.Add(_Article);
                    }

                    // Result 1 is set only after the loop, so an exception while mapping any row
                    // leaves Result_value unassigned.
                    _ServiceResponse.Result = 1;

                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    _ServiceResponse.Result_value.SearchResult = _ResultList;
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article list." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get article list by search
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleListBySearch(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Returns one page of articles matching the request's Filter via
            // USP_SearchArticleList. The extra Info entries mark the stages of the call: before
            // mapping and before the loop.
            logger.Info("GetArticleListBySearch Method started");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            try
            {
               
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // Filter.ToString() is called before the procedure runs. A null Filter therefore
                // throws here, and the call ends in the catch with Internal_Error.
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_SearchArticleList_Result> result = _dbContext.USP_SearchArticleList(UserId, _Request.Filter.ToString(), _Request.PageIndex, PageSize, TotalRecords);
                logger.Info("Now converting to Article class");
                // This method has no else branch. When result is null, the response is returned
                // without Result, Result_value or Error_value being assigned here.
                if (result != null)
                {
                    // The rows are collected in a local list, which becomes SearchResult only once
                    // every row has mapped without an exception.
                    List<ReadDetailViewModel> list = new List<ReadDetailViewModel>();
                    logger.Info("Foreach function going to start");
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_SearchArticleList_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        _Article.FavouriteId = Convert.ToInt64(r.FavoriteArticleId);
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // Only the first deserialized rating is kept. An empty list throws,
                            // and the catch at 581 reports the whole search as failed.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        list.Add(_Article);
                    }

                    _ServiceResponse.Result = 1;

                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.SearchResult = new List<ReadDetailViewModel>();
                    // The list built in the loop is the SearchResult the caller receives.
                    _ServiceResponse.Result_value.SearchResult = list;
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    // These output parameters are read after the foreach has drained the result,
                    // which is when Entity Framework has filled them.
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in fetching data." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get article detail
        /// </summary>
        /// <param name="_ArticleId"></param>
        /// <returns></returns>
        public CommonServiceResponse<ReadDetailViewModel> GetArticleDetail(long _ArticleId, long UserId)
        {
            // Loads a single article for display by calling USP_GetArticleDetail with false as its
            // first argument. The field mapping is the same as GetManageArticleDetail, but rows
            // are not counted.
            logger.Info("Data Access Layer: GetArticleDetail function called.");
            CommonServiceResponse<ReadDetailViewModel> _ServiceResponse = new CommonServiceResponse<ReadDetailViewModel>();
            try
            {
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result> result = _dbContext.USP_GetArticleDetail(false, _ArticleId, UserId);

                if (result != null)
                {
                    // No row counter is kept, so an article id that returns zero rows still
                    // produces Result 1 with a model whose fields are all at their defaults.
                    // GetManageArticleDetail reports Data_Not_Found in that case.
                    ReadDetailViewModel _Article = new ReadDetailViewModel();
                    // With several rows, each one overwrites the same model, so the last row's
                    // values are returned. Null AvgRating or UserRating values in later rows keep
                    // earlier values.
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result r in result)
                    {
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.RelatedLink = r.RelatedLink;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewed);
                        _Article.FavouriteId = r.FavoriteArticleId;
                        _Article.Publish = Convert.ToInt32(r.Publish);
                        _Article.CreatedDate = r.CreatedDate;
                        _Article.OwnerId = r.UserId;
                        _Article.OwnerName = r.UserName;
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // Only the first deserialized rating is kept. An empty list makes the
                            // call fail through the catch at 640.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                    }
                    // Success is set for any non-null result, whatever number of rows it held.
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = _Article;
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article detail." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get last visited article detail
        /// </summary>
        /// <param name="ArticleId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<ReadDetailViewModel> GetLastVisitArticleDetail(long ArticleId, long UserId)
        {
            // Loads an article through the same false-flag USP_GetArticleDetail call as
            // GetArticleDetail, but checks each row's ArticleId to decide whether the article
            // exists. Success is then judged by whether an error was recorded during the loop, not
            // by a row count.
            logger.Info("Data Access Layer: GetArticleDetail function called.");
            CommonServiceResponse<ReadDetailViewModel> _ServiceResponse = new CommonServiceResponse<ReadDetailViewModel>();
            try
            {
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result> result = _dbContext.USP_GetArticleDetail(false, ArticleId, UserId);

                if (result != null)
                {
                    ReadDetailViewModel _Article = new ReadDetailViewModel();
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetArticleDetail_Result r in result)
                    {
                        // A row whose ArticleId converts to 0 or less is treated as not found. For
                        // example, a row with ArticleId 0 sets Data_Not_Found, while a row with
                        // ArticleId 12 is mapped normally.
                        if (Convert.ToInt64(r.ArticleId) > 0)
                        {
                            _Article.ArticleId = r.ArticleId;
                            _Article.ArticleTitle = r.ArticleTitle;
                            _Article.Description = r.ArticleDescription;
                            _Article.RelatedLink = r.RelatedLink;
                            _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                            _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                            _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                            _Article.TotalViewCount = Convert.ToInt32(r.TotalViewed);
                            _Article.FavouriteId = r.FavoriteArticleId;
                            _Article.Publish = Convert.ToInt32(r.Publish);
                            _Article.CreatedDate = r.CreatedDate;
                            _Article.OwnerId = r.UserId;
                            _Article.OwnerName = r.UserName;
                            // Pocess rating result 
                            if (r.AvgRating != null)
                            {
                                _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                            }
                            if (r.UserRating != null)
                            {
                                // An empty deserialized rating list throws at [0], which sends the
                                // call to the catch at 711.
                                _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                            }
                        }
                        else
                        {
                            // The error is recorded but the loop continues, so later rows are
                            // still processed and can still fill the model.
                            _ServiceResponse.Result = 0;
                            _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Data_Not_Found, ErrorText = "Data not found." };
                        }
                    }
                    // Error_value is the success test. Once any row sets Data_Not_Found, the
                    // response stays at Result 0 even if another row was valid, and the filled
                    // model is not returned. Zero rows leave Error_value null, so an empty result
                    // returns Result 1 with a default model.
                    if (_ServiceResponse.Error_value == null)
                    {
                        _ServiceResponse.Result = 1;
                        _ServiceResponse.Result_value = _Article;
                    }
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article detail." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Add article in favorite list
        /// </summary>
        /// <param name="_ArticleId"></param>
        /// <param name="UserId"></param>
        /// <param name="IPAddress"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> AddArticleInFavoriteList(long _ArticleId, long UserId, string IPAddress)
        {
            // Adds an article to the user's favourites through the shared
            // USP_AddOrRemoveArticleFavoriteList procedure, using AddFavoriteStatus.Add. The new
            // favourite record's key comes back in the ID output parameter and is returned to the
            // caller.
            logger.Info("Data Access Layer: AddArticleInFavoriteList function called.");
            CommonServiceResponse<long> _ServiceResponse = new CommonServiceResponse<long>();
            try
            {
                ObjectParameter ID = new ObjectParameter("ID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                // The same procedure serves both add and remove, and the status argument selects
                // the action. For Add, the article id goes in the third position.
                // RemoveArticleFromFavoriteList passes its own ID there instead.
                _dbContext.USP_AddOrRemoveArticleFavoriteList(UserId, (int)AddFavoriteStatus.Add, _ArticleId, IPAddress, ID, ErrorCode, ErrorText);

                // A positive ID is both the success test and the returned value. For example, an
                // ID of 310 comes back as Result_value 310. An ID of 0 or less returns the
                // procedure's ErrorCode and ErrorText.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = Convert.ToInt64(ID.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in adding article to favorite list." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Remove article from favorite
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="UserId"></param>
        /// <param name="IPAddress"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> RemoveArticleFromFavoriteList(long ID, long UserId, string IPAddress)
        {
            // Removes a favourite through USP_AddOrRemoveArticleFavoriteList with
            // AddFavoriteStatus.Remove. The ID argument is passed in the slot where
            // AddArticleInFavoriteList passes the article id, and the outcome is read from the ID
            // output parameter.
            logger.Info("Data Access Layer: RemoveArticleFromFavoriteList function called.");
            CommonServiceResponse<bool> _ServiceResponse = new CommonServiceResponse<bool>();
            try
            {
                // The output parameter is held in a local named ID1 because the method already has
                // a parameter called ID. The ObjectParameter itself is still named "ID", matching
                // the add path.
                ObjectParameter ID1 = new ObjectParameter("ID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                _dbContext.USP_AddOrRemoveArticleFavoriteList(UserId, (int)AddFavoriteStatus.Remove, ID, IPAddress, ID1, ErrorCode, ErrorText);

                // Success requires the procedure to return a positive value in the ID output. Only
                // true is returned, so that value is not passed on to the caller.
                if (Convert.ToInt64(ID1.Value) > 0)
                {
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = true;
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    // The procedure's own error code and text are passed back unchanged when the
                    // output ID is not positive.
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in removing article from favorite list." };
            }
            return _ServiceResponse;
        }

        /// <summary>
        /// Get User's Article list
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Returns one page of a user's articles from USP_GetArticleListForRedeemBeat. The row
            // mapping is the same as GetUserArticleList, including turning a null Publish into 0
            // and not filling FavouriteId. PageSize and TotalRecords are again procedure outputs
            // read after the loop.
            logger.Info("Data Access Layer: GetUserArticleList_RedeemBeat function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> _ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            try
            {
                List<ReadDetailViewModel> _ResultList = new List<ReadDetailViewModel>();

                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // The ObjectResult is enumerated once by the foreach below. PageSize and
                // TotalRecords stay unset until that enumeration has finished.
                ObjectResult<PrivoRo.DataAccessLayer.DataModel.USP_GetArticleListForRedeemBeat_Result> result = _dbContext.USP_GetArticleListForRedeemBeat(UserId, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (PrivoRo.DataAccessLayer.DataModel.USP_GetArticleListForRedeemBeat_Result r in result)
                    {
                        ReadDetailViewModel _Article = new ReadDetailViewModel();
                        _Article.ArticleId = r.ArticleId;
                        _Article.ArticleTitle = r.ArticleTitle;
                        _Article.Description = r.ArticleDescription;
                        _Article.PicURL = Convert.ToString(r.ProfilePicURL);
                        _Article.PicURL_S = Convert.ToString(r.SmallPicURL);
                        _Article.PicURL_T = Convert.ToString(r.ThumbnailProfilePicURL);
                        // A null view count becomes 0 through Convert.ToInt32, so TotalViewCount
                        // is never left unset for a mapped row.
                        _Article.TotalViewCount = Convert.ToInt32(r.TotalViewCount);
                        if (r.CreatedDate != null)
                        {
                            _Article.CreatedDate = r.CreatedDate.Value;
                        }
                        // Rows without a publish flag are reported as 0, the same as in
                        // GetUserArticleList.
                        if (r.Publish != null)
                        {
                            _Article.Publish = Convert.ToInt32(r.Publish);
                        }
                        else
                        {
                            _Article.Publish = 0;
                        }
                        // Pocess rating result 
                        if (r.AvgRating != null)
                        {
                            _Article.AvgRating = Convert.ToSingle(r.AvgRating);
                        }
                        if (r.UserRating != null)
                        {
                            // Only the first rating from the deserialized XML list is kept. An
                            // empty list throws, and the catch at 862 reports the whole page as
                            // Internal_Error.
                            _Article.UserRating = Utilities.GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(r.UserRating))[0];
                        }
                        _ResultList.Add(_Article);
                    }
                    // Success is reported for any non-null result, including an empty page.
                    // Result_value is built only after every row has mapped.
                    _ServiceResponse.Result = 1;
                    _ServiceResponse.Result_value = new CommonPagingResultContainer<List<ReadDetailViewModel>>();
                    _ServiceResponse.Result_value.PageIndex = _Request.PageIndex;
                    _ServiceResponse.Result_value.SearchResult = _ResultList;
                    _ServiceResponse.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    // TotalRecords is passed to the caller exactly as the procedure reported it,
                    // and no paging arithmetic is done here.
                    _ServiceResponse.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _ServiceResponse.Result = 0;
                    _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ServiceResponse.Result = 0;
                _ServiceResponse.Error_value = new CommonCustomError() { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting article list." };
            }
            return _ServiceResponse;
        }
    }
}
