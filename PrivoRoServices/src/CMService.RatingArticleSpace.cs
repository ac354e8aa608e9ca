/*
 * Exposes the service's social-media, rating, article and space operations as thin wrappers, each
 * of which checks an authentication token before handing the request to a business-layer object.
 * Every wrapper passes its token to _UserBL.IsAuthenticationTokenValid. A positive Result lets the
 * call go on, with the token check's Int64 Result_value handed to _SocialMediaBL, _RatingBL,
 * _ReadBL, _SpaceBL or _MediaBL. Any other Result yields a reply with Result 0 and the check's
 * error code and text. Adding a rating, an article or a favourite, and removing a favourite
 * article, also forward GetClientAddress(). The two image methods trap every exception as error
 * 101, and UpdateArticleImage must parse a raw multipart body before it can even see its token.
 */
using PrivoRo.BusinessLayer.CommonUtilities;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.Read;
using PrivoRo.BusinessLayer.Space;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Read;
using PrivoRo.Models.Space;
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
        #region Social Media

        //
        // GET: /SocialMedia/GetModuleYouTubeVideoList
        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetModuleYouTubeVideoList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            // Built up front but only filled and returned when the token is rejected; on success
            // the business layer's own response object is returned in its place.
            CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> ResultResponse = new CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>>();

            // The token is checked before any data call; its Result signals validity and its
            // Result_value is the Int64 that each business-layer call below receives as its second
            // argument.
            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Only a strictly positive Result counts as valid: a check returning Result 1
            // delegates to _SocialMediaBL, while 0 or any negative value falls to the error
            // branch.
            if (_TokenResponse.Result > 0)
                return _SocialMediaBL.GetModuleYouTubeVideoList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                // Result 0 tells the caller the call failed, matching the convention that a
                // positive Result means success.
                ResultResponse.Result = 0;
                // Copies the code and text rather than reusing the error object, so the reply
                // carries the token check's reason; this relies on Error_value being set whenever
                // Result is not positive, since reading ErrorCode from a null Error_value throws
                // NullReferenceException here.
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        #endregion Social Media

        #region Rating

        //
        // POST: /Rating/AddModuleRating
        public CommonServiceResponse<RatingResultViewModel> AddModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request)
        {
            // Same token-gated pattern as the social-media wrapper; this empty response is used
            // only when the token is rejected.
            CommonServiceResponse<RatingResultViewModel> ResultResponse = new CommonServiceResponse<RatingResultViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Unlike UpdateModuleRating and DeleteModuleRating, adding a rating also hands
            // _RatingBL the value of GetClientAddress(), read at the time of this call.
            if (_TokenResponse.Result > 0)
                return _RatingBL.AddModuleRating(_Request.RequestParam, _TokenResponse.Result_value, GetClientAddress());
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Rating/UpdateModuleRating
        public CommonServiceResponse<RatingResultViewModel> UpdateModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request)
        {
            CommonServiceResponse<RatingResultViewModel> ResultResponse = new CommonServiceResponse<RatingResultViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Update passes only the rating model and the token's Result_value; no client address
            // is forwarded.
            if (_TokenResponse.Result > 0)
                return _RatingBL.UpdateModuleRating(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Rating/DeleteModuleRating
        public CommonServiceResponse<Boolean> DeleteModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request)
        {
            // Delete takes the same RatingViewModel request type as add and update rather than a
            // ModuleIdRequestModel, and replies with a Boolean payload.
            CommonServiceResponse<Boolean> ResultResponse = new CommonServiceResponse<Boolean>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _RatingBL.DeleteModuleRating(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Rating/GetModuleRatingList
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> GetModuleRatingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            // The paging filter wraps a ModuleIdRequestModel; this layer reads nothing from it.
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> ResultResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The whole CommonPagingFilterRequest goes to _RatingBL unchanged, with the token's
            // value as the second argument.
            if (_TokenResponse.Result > 0)
                return _RatingBL.GetModuleRatingList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        #endregion Rating

        #region Article

        //
        // GET: /Article/GetArticleList
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request)
        {
            // The filter's payload here is a plain String, the same shape used by the search, user
            // and favourite article lists below; this layer does not inspect it.
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _ReadBL.GetArticleList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // GET: /Article/GetArticleDetail
        public CommonServiceResponse<ReadDetailViewModel> GetArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<ReadDetailViewModel> ResultResponse
                = new CommonServiceResponse<ReadDetailViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Detail calls take a ModuleIdRequestModel and return a single ReadDetailViewModel
            // instead of a paged container.
            if (_TokenResponse.Result > 0)
                return _ReadBL.GetArticleDetail(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Article/GetArticleListBySearch
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleListBySearch(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Differs from GetArticleList only in the _ReadBL method it calls; both pass the same
            // request shape and the same token value.
            if (_TokenResponse.Result > 0)
                return _ReadBL.GetArticleListBySearch(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // GET: /Article/GetLastVisitArticleDetail
        public CommonServiceResponse<ReadDetailViewModel> GetLastVisitArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<ReadDetailViewModel> ResultResponse
                = new CommonServiceResponse<ReadDetailViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Same request and result types as GetArticleDetail; only the _ReadBL method differs.
            if (_TokenResponse.Result > 0)
                return _ReadBL.GetLastVisitArticleDetail(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // GET: /Article/GetUserArticleList
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The String filter and the token's value go through untouched, so any narrowing to
            // one user's articles happens inside _ReadBL.
            if (_TokenResponse.Result > 0)
                return _ReadBL.GetUserArticleList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Article/AddNewArticle
        public CommonServiceResponse<ModuleIdRequestModel> AddNewArticle(CommonServiceRequestWithToken<ReadDetailViewModel> _Request)
        {
            CommonServiceResponse<ModuleIdRequestModel> ResultResponse = new CommonServiceResponse<ModuleIdRequestModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Creating an article forwards GetClientAddress() along with the model and token
            // value; the ModuleIdRequestModel payload of the reply comes straight from _ReadBL.
            if (_TokenResponse.Result > 0)
                return _ReadBL.AddNewArticle(_Request.RequestParam, _TokenResponse.Result_value, GetClientAddress());
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Media/UpdateArticleImage
        public CommonServiceResponse<MediaViewModel> UpdateArticleImage(Stream _Request)
        {
            // Receives the raw request body instead of a typed request, so the token and article
            // id arrive as multipart form fields and must be parsed out before the token can be
            // checked.
            CommonServiceResponse<MediaViewModel> ResultResponse = new CommonServiceResponse<MediaViewModel>();

            // Everything from parsing through the media update sits inside this try, so a
            // malformed body, a missing file or a failing business call all end in the generic 101
            // reply below rather than escaping.
            try
            {
                // The numbered Info lines mark progress through parsing, so the last number in the
                // log shows which step was reached before an exception.
                logger.Info("1");
                // The stream is parsed once here; the parameters and Files read below all come
                // from this parser instance.
                var parser = new MultipartFormDataParser(_Request);
                logger.Info("2");
                // The token comes from the form field named "authenticationtoken", not from a
                // CommonServiceRequestWithToken wrapper as in the other methods.
                var authenticationToken = parser.GetParameterValue("authenticationtoken");

                // Logs only whether a token was present, as True or False, not the token itself.
                logger.Info("AuthenticationToken received: " + !String.IsNullOrEmpty(authenticationToken));

                logger.Info("3");

                // Kept as the raw string and converted to a number only when the upload request is
                // built.
                var articleId = parser.GetParameterValue("articleid");

                logger.Info("Article Id: " + articleId);

                // Only the first uploaded file is used and any others are ignored; with no file at
                // all, First() throws InvalidOperationException, which the catch turns into error
                // 101.
                var imageFile = parser.Files.First();
                logger.Info("4");
                var filename = imageFile.FileName;
                logger.Info("5");
                var contentType = imageFile.ContentType;
                logger.Info("6");
                // Data is the parsed file's stream; it is read into fileContent next so the upload
                // request can carry the bytes.
                var dataStream = imageFile.Data;
                logger.Info("7");
                var fileContent = ToByteArray(dataStream);
                logger.Info("8");

                logger.Info("ContentType: " + contentType);
                // For a byte array ToString yields its type name, so this line records that
                // content exists rather than the bytes themselves; a null array logs as an empty
                // value.
                logger.Info("File Content: " + (fileContent != null ? fileContent.ToString() : null));
                logger.Info("File Name: " + filename);

                // The token check comes only after the body has been fully parsed and the file
                // read, because the token is itself one of the form fields.
                CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(authenticationToken);

                if (_TokenResponse.Result > 0)
                {
                    // Fixed settings tie the upload to the Read module as a normal-gallery image;
                    // only the file name, bytes, content type and article id come from the
                    // request.
                    UploadMediaRequest _UploadImageRequest = new UploadMediaRequest();
                    _UploadImageRequest.FileName = filename;
                    _UploadImageRequest.FileContents = fileContent;
                    _UploadImageRequest.Module = CMModules.Read;
                    _UploadImageRequest.GalleryType = GalleryType.Normal;
                    // Convert.ToInt64 turns "42" into 42 and a null string into 0; text that is
                    // not a whole number, such as "abc", throws FormatException and lands in the
                    // catch.
                    _UploadImageRequest.ModuleId = Convert.ToInt64(articleId);
                    _UploadImageRequest.TypeOfMedia = MediaType.Image;
                    _UploadImageRequest.ContentType = contentType;

                    // On success the media layer's response replaces the local one entirely, so
                    // its Result and payload are what the caller sees.
                    ResultResponse = _MediaBL.UpdateSingleMediaType(_UploadImageRequest, _TokenResponse.Result_value);
                }
                else
                {
                    // Rejected token: same Result 0 and copied error as the other wrappers, but
                    // here the reply falls through to the single return at the end.
                    ResultResponse.Result = 0;
                    ResultResponse.Error_value = new CommonCustomError
                    {
                        ErrorCode = _TokenResponse.Error_value.ErrorCode,
                        ErrorText = _TokenResponse.Error_value.ErrorText
                    };
                }
            }
            catch (Exception ex)
            {
                // The exception is logged in full while the caller gets only the fixed code 101
                // and message, whichever step failed.
                logger.Error(ex);
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading image."
                };
            }

            // Single exit shared by the success, rejected-token and exception paths.
            return ResultResponse;
        }

        //
        // POST: /Media/UpdateArticleImageFromWebsite
        public CommonServiceResponse<MediaViewModel> UpdateArticleImageFromWebsite(CommonServiceRequestWithToken<UploadMediaRequest> _Request)
        {
            // Typed counterpart of UpdateArticleImage: the UploadMediaRequest arrives already
            // built, so module, gallery, media type and id are not set here and the caller
            // supplies them all.
            CommonServiceResponse<MediaViewModel> ResultResponse = new CommonServiceResponse<MediaViewModel>();

            // Wrapped in try like the stream upload, so failures from the token check or the media
            // layer give the same 101 reply.
            try
            {
                CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

                if (_TokenResponse.Result > 0)
                    ResultResponse = _MediaBL.UpdateSingleMediaType(_Request.RequestParam, _TokenResponse.Result_value);
                else
                {
                    ResultResponse.Result = 0;
                    ResultResponse.Error_value = new CommonCustomError
                    {
                        ErrorCode = _TokenResponse.Error_value.ErrorCode,
                        ErrorText = _TokenResponse.Error_value.ErrorText
                    };
                }
            }
            catch (Exception ex)
            {
                // Shares code 101 and its text with UpdateArticleImage, so the two failures cannot
                // be told apart from the reply alone.
                logger.Error(ex);
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading image."
                };
            }

            return ResultResponse;
        }

        //
        // GET: /Article/GetManageArticleDetail
        public CommonServiceResponse<ReadDetailViewModel> GetManageArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<ReadDetailViewModel> ResultResponse
                = new CommonServiceResponse<ReadDetailViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Same request and result types as GetArticleDetail; only the _ReadBL method called
            // differs.
            if (_TokenResponse.Result > 0)
                return _ReadBL.GetManageArticleDetail(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Article/UpdateArticleDetail
        public CommonServiceResponse<Boolean> UpdateArticleDetail(CommonServiceRequestWithToken<ReadDetailViewModel> _Request)
        {
            CommonServiceResponse<Boolean> ResultResponse = new CommonServiceResponse<Boolean>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The Boolean payload comes straight from _ReadBL; this layer adds nothing beyond the
            // token gate.
            if (_TokenResponse.Result > 0)
                return _ReadBL.UpdateArticleDetail(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Article/DeleteArticle
        public CommonServiceResponse<Boolean> DeleteArticle(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<Boolean> ResultResponse = new CommonServiceResponse<Boolean>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Delete passes just the module id model and the token's value, with no client
            // address.
            if (_TokenResponse.Result > 0)
                return _ReadBL.DeleteArticle(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        //
        // POST: /Article/MakeArticlePublishUnPublish
        public CommonServiceResponse<Boolean> MakeArticlePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            CommonServiceResponse<Boolean> ResultResponse = new CommonServiceResponse<Boolean>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The MakePublishUnPublishRequest goes through untouched, so which state is applied is
            // decided inside _ReadBL from the request contents.
            if (_TokenResponse.Result > 0)
                return _ReadBL.MakeArticlePublishUnPublish(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Favourite listing uses the same String paging filter as the other article lists and
        /// differs only in the _ReadBL method called.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserFavoriteArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _ReadBL.GetUserFavoriteArticleList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Same request and reply shape as GetUserFavoriteArticleList; the String filter is passed
        /// on unread to a separate _ReadBL method.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetSearchFavoriteArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _ReadBL.GetSearchFavoriteArticleList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Adding a favourite returns an Int64 payload produced by _ReadBL.
        /// </summary>
        public CommonServiceResponse<Int64> AddArticleInFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<Int64> ResultResponse = new CommonServiceResponse<Int64>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Forwards GetClientAddress() as a third argument, as the removal below also does.
            if (_TokenResponse.Result > 0)
                return _ReadBL.AddArticleInFavoriteList(_Request.RequestParam, _TokenResponse.Result_value, GetClientAddress());
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Removal forwards GetClientAddress() too, unlike DeleteArticle, which passes none.
        /// </summary>
        public CommonServiceResponse<Boolean> RemoveArticleFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<Boolean> ResultResponse = new CommonServiceResponse<Boolean>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _ReadBL.RemoveArticleFromFavoriteList(_Request.RequestParam, _TokenResponse.Result_value, GetClientAddress());
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        #endregion Article

        #region Space

        public CommonServiceResponse<AdvancedSpaceViewModel> GetLastVisitSpaceDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            // Space wrappers log their entry point before the token check, so each call is logged
            // whether or not its token is valid.
            logger.Info("CMService: GetLastVisitSpaceDetail");

            CommonServiceResponse<AdvancedSpaceViewModel> ResultResponse
                = new CommonServiceResponse<AdvancedSpaceViewModel>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (_TokenResponse.Result > 0)
                return _SpaceBL.GetLastVisitSpaceDetail(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Forwards the space filter unread; GetFindSpaceListByFilter below takes the same request
        /// type but logs its fields first.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SpaceFilterViewModel>> _Request)
        {
            logger.Info("CMService: GetFindSpaceList");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Delegates to _SpaceBL with the whole paging filter and the token's value.
            if (_TokenResponse.Result > 0)
                return _SpaceBL.GetFindSpaceList(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceListByFilter(CommonServiceRequestWithToken<CommonPagingFilterRequest<SpaceFilterViewModel>> _Request)
        {
            // Only Filter and UserLocation use null-conditional access below, so RequestParam
            // itself must be non-null or the logging throws before the token is ever checked.
            logger.Info("CMService: GetFindSpaceListByFilter");
            // Filter and its UserLocation are read here before the token check. Either may be
            // null, so a missing one is logged as null.
            logger.Info(_Request.RequestParam.Filter?.PostalCode);
            logger.Info(_Request.RequestParam.Filter?.Rating);
            logger.Info(_Request.RequestParam.Filter?.RentStart);
            logger.Info(_Request.RequestParam.Filter?.RentEnd);
            logger.Info(_Request.RequestParam.Filter?.CapacityStart);
            logger.Info(_Request.RequestParam.Filter?.CapacityEnd);
            logger.Info(_Request.RequestParam.Filter?.UserLocation?.Latitude);
            logger.Info(_Request.RequestParam.Filter?.UserLocation?.Longitude);

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> ResultResponse
                = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The logged filter is forwarded unchanged; the logging has no effect on what _SpaceBL
            // receives.
            if (_TokenResponse.Result > 0)
                return _SpaceBL.GetFindSpaceListByFilter(_Request.RequestParam, _TokenResponse.Result_value);
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        /// <summary>
        /// Entry is logged first, as in the other space wrappers.
        /// </summary>
        public CommonServiceResponse<Int64> AddSpaceToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: AddSpaceToFavouriteList");

            CommonServiceResponse<Int64> ResultResponse = new CommonServiceResponse<Int64>();

            CommonServiceResponse<Int64> _TokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // Forwards GetClientAddress() and returns the Int64 payload _SpaceBL produces,
            // matching the article favourite call.
            if (_TokenResponse.Result > 0)
                return _SpaceBL.AddSpaceToFavouriteList(_Request.RequestParam, _TokenResponse.Result_value, GetClientAddress());
            else
            {
                ResultResponse.Result = 0;
                ResultResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = _TokenResponse.Error_value.ErrorCode,
                    ErrorText = _TokenResponse.Error_value.ErrorText
                };

                return ResultResponse;
            }
        }

        #endregion Space
    }
}
