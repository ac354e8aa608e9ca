/*
 * Exposes authenticated service operations for donation plans, following artists, message windows,
 * patrons, donations, feeds, band members, buildings, rooms and bookings, mostly by handing each
 * request to a business-layer object. Nearly every operation first validates the authentication
 * token through _UserBL and passes the token's Result_value on as the caller's user id.
 * CreateEditFeed differs: it reads a multipart form stream, may upload one media file through
 * _MediaBL, creates or updates a topic through _DiscussBL, and then rebuilds its reply with the
 * GetFeedDetail overload that takes a user id. The shared logger and the business-layer fields are
 * the only state these methods use.
 */
using PrivoRo.BusinessLayer.BandBox;
using PrivoRo.BusinessLayer.Booking;
using PrivoRo.BusinessLayer.Discuss;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.Patronage;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Media;
using PrivoRo.Models.Patronage;
using PrivoRo.Models.User;
using HttpMultipartParser;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Hosting;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        /// <summary>
        /// Deletes a donation plan detail for the caller and returns the business layer's response.
        /// A token failure returns a new response that carries the token check's error instead.
        /// </summary>
        public CommonServiceResponse<List<DonationPlanViewModel>> DeleteDonationPlanDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: DeleteDonationPlanDetail");
            CommonServiceResponse<List<DonationPlanViewModel>> serviceResponse = new CommonServiceResponse<List<DonationPlanViewModel>>();
            // The token is checked before any business call, so an invalid token never reaches
            // _PatronageBL. Result_value is the value later passed as the caller's user id.
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            // A Result of zero or below means the token was rejected. The error code and text are
            // copied into a fresh CommonCustomError rather than sharing the token response's error
            // object.
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // The business layer's response is returned as is, so its Result, Error_value and
                // plan list reach the client unchanged.
                return this._PatronageBL.DeleteDonationPlanDetail(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Follows or unfollows an artist for the caller after the token check and returns the
        /// artist profile that _PatronageBL produces.
        /// </summary>
        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ArtistFollowUnFollow(CommonServiceRequestWithToken<ArtistFollowUnFollowViewModel> _Request)
        {
            logger.Info("CMService: ArtistProfileFeaturesSettings");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.ArtistFollowUnFollow(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Creates a message window for the caller. The long Result_value comes straight from
        /// _PatronageBL.CreateMessageWindow and is not inspected here.
        /// </summary>
        public CommonServiceResponse<long> CreateMessageWindow(CommonServiceRequestWithToken<ArtistMessageWindowViewModel> _Request)
        {
            logger.Info("CMService: ArtistProfileFeaturesSettings");
            CommonServiceResponse<long> serviceResponse = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.CreateMessageWindow(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Returns one page of the caller's message windows as AdvancedTopicViewModel items. The
        /// paging and ModuleId filter are passed on untouched.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserMessageWindowList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: GetUserMessageWindowList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetUserMessageWindowList(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Returns one page of patrons for the filter's ModuleId. Paging is left entirely to
        /// _PatronageBL.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> GetPatronList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: GetPatronList");
            CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetPatronList(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Returns one page of recently seen artists. Here the filter is a plain long rather than a
        /// ModuleIdRequestModel.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>> GetRecentArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<long>> _Request)
        {
            logger.Info("CMService: GetRecentArtistList");
            CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetRecentArtistList(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Adds a donation subscription for the caller after the token check. The string result is
        /// whatever _PatronageBL.AddDonationSubscription returns.
        /// </summary>
        public CommonServiceResponse<string> AddDonationSubscription(CommonServiceRequestWithToken<BookArtistDonationViewModel> _Request)
        {
            logger.Info("CMService: AddDonationSubscription");
            CommonServiceResponse<string> serviceResponse = new CommonServiceResponse<string>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // The user id and the main donation fields (module, module id, note, start and end
                // dates, end-date flag) are logged one by one before the call. Any of them that is
                // null is logged as such.
                logger.Info(tokenResponse.Result_value);
                logger.Info(_Request.RequestParam.Module);
                logger.Info(_Request.RequestParam.ModuleId);
                logger.Info(_Request.RequestParam.BookingNote);
                logger.Info(_Request.RequestParam.StartDate);
                logger.Info(_Request.RequestParam.EndDate);
                logger.Info(_Request.RequestParam.IsEndDateEntered);
                return this._PatronageBL.AddDonationSubscription(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Creates or edits a feed topic from a multipart form stream and replies with the topic's
        /// detail and first page of comments. It parses every form field first, then validates the
        /// token, then uploads at most one media file, and only then writes the topic. A failed
        /// upload, a failed token or any exception stops before a topic write, although an
        /// exception during the write itself reaches the catch after the write was attempted. Both
        /// the create and the update path rebuild the reply through GetFeedDetail.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> CreateEditFeed(Stream _Request)
        {
            logger.Info("CMService: CreateEditFeed");
            CommonServiceResponse<LastVisitViewModel> serviceResponse = new CommonServiceResponse<LastVisitViewModel>();
            try
            {
                logger.Info("1");
                // The whole request body is handed to the parser here. A malformed body throws and
                // is caught below as "Error in adding topic.", even before the token is looked at.
                MultipartFormDataParser multipartFormDataParser = new MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                // Every form parameter is logged by name, with the AuthenticationToken value
                // written as *** instead of its data. Any new logging of parameters should keep
                // that masking.
                foreach (ParameterPart parameterPart in multipartFormDataParser.Parameters)
                    logger.Info("parameter: " + parameterPart.Name + " : " + (parameterPart.Name == "AuthenticationToken" ? "***" : parameterPart.Data));
                logger.Info("parameter end");
                logger.Info("2");
                // The token comes from a form field, not from a CommonServiceRequestWithToken
                // wrapper as in the other operations.
                string authenticationToken = multipartFormDataParser.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                string topicId = multipartFormDataParser.GetParameterValue("TopicId");
                string title = multipartFormDataParser.GetParameterValue("Title");
                logger.Info("4");
                string detail = multipartFormDataParser.GetParameterValue("Detail");
                logger.Info("5");
                string topicType;
                // If reading TopicType throws, "1" is used instead. That value matches neither "4"
                // nor "5" below, so the topic's Type is not set by this method.
                try
                {
                    topicType = multipartFormDataParser.GetParameterValue("TopicType");
                }
                catch
                {
                    topicType = "1";
                }
                logger.Info("6");
                string moduleId;
                // If reading ModuleId throws, "0" is used, which becomes ModuleId 0 on the topic.
                try
                {
                    moduleId = multipartFormDataParser.GetParameterValue("ModuleId");
                }
                catch
                {
                    moduleId = "0";
                }
                logger.Info("7");
                string topicMediaType = multipartFormDataParser.GetParameterValue("TopicMediaType");
                logger.Info("8");
                string isPicChanged = multipartFormDataParser.GetParameterValue("IsPicChanged");
                // These stay empty or null unless a non-empty first file is present, and ByteArray
                // being null later decides whether any upload happens.
                string FileName = string.Empty;
                string ContentType = string.Empty;
                byte[] ByteArray = null;
                // Only the first file is considered; any further files are ignored. A first file
                // with zero-length data counts as no file, so the topic keeps its current media.
                if (multipartFormDataParser.Files != null && multipartFormDataParser.Files.Count > 0 && multipartFormDataParser.Files.First().Data.Length > 0L)
                {
                    FilePart file = multipartFormDataParser.Files.First();
                    logger.Info("13");
                    FileName = file.FileName;
                    logger.Info("14");
                    ContentType = file.ContentType;
                    logger.Info("15");
                    Stream data = file.Data;
                    logger.Info("16");
                    // The result of ToByteArray on the file stream becomes the upload contents.
                    ByteArray = this.ToByteArray(data);
                    logger.Info("17");
                }
                // Validation happens after parsing, so the caller's user id is known only from
                // this point on.
                CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (tokenResponse.Result > 0)
                {
                    TopicViewModel topic = new TopicViewModel();
                    // TopicId decides create versus update below. Convert.ToInt64 turns a null
                    // string into 0, while non-numeric text throws and ends in the catch block.
                    topic.TopicId = Convert.ToInt64(topicId);
                    topic.Title = title;
                    topic.Detail = detail;
                    // "4" maps to Feed and "5" to Band. Any other value, including the "1"
                    // fallback, leaves Type as the new TopicViewModel has it.
                    if (topicType == "4")
                        topic.Type = TopicType.Feed;
                    else if (topicType == "5")
                        topic.Type = TopicType.Band;
                    topic.ModuleId = Convert.ToInt64(moduleId);
                    // A non-null ByteArray means a non-empty file arrived, so the media must
                    // upload before the topic is written.
                    if (ByteArray != null)
                    {
                        UploadMediaRequest uploadMediaRequest = new UploadMediaRequest();
                        uploadMediaRequest.FileName = FileName;
                        uploadMediaRequest.FileContents = ByteArray;
                        // Feed media is stored under the Discuss module in the DiscussImages
                        // gallery, whatever the topic type.
                        uploadMediaRequest.Module = CMModules.Discuss;
                        uploadMediaRequest.GalleryType = GalleryType.DiscussImages;
                        // "1" selects Image and "2" selects Video. Other values leave TypeOfMedia
                        // as the request object sets it, and that value is then copied onto the
                        // topic after a successful upload.
                        if (topicMediaType == "1")
                            uploadMediaRequest.TypeOfMedia = MediaType.Image;
                        else if (topicMediaType == "2")
                            uploadMediaRequest.TypeOfMedia = MediaType.Video;
                        uploadMediaRequest.ContentType = ContentType;
                        // The upload is made under the validated caller's user id.
                        UploadMediaResult uploadMediaResult = this._MediaBL.UploadMedia(uploadMediaRequest, tokenResponse.Result_value);
                        // On success the topic takes the media type and all three returned URLs
                        // (main, _T and _S variants), so the topic write stores links that already
                        // exist.
                        if (uploadMediaResult.Result)
                        {
                            topic.TopicMediaType = uploadMediaRequest.TypeOfMedia;
                            topic.ImageURL = uploadMediaResult.MediaURL;
                            topic.ImageURL_T = uploadMediaResult.MediaURL_T;
                            topic.ImageURL_S = uploadMediaResult.MediaURL_S;
                        }
                        else
                        {
                            // A failed upload returns error 101 at once, so neither CreateTopic
                            // nor UpdateTopic runs and no topic is written without its media.
                            serviceResponse.Result = 0;
                            serviceResponse.Error_value = new CommonCustomError()
                            {
                                ErrorCode = 101,
                                ErrorText = "Error in adding feed."
                            };
                            return serviceResponse;
                        }
                    }
                    // A positive TopicId edits an existing topic. Zero or below creates a new one;
                    // for example, TopicId "0" takes the create branch.
                    if (topic.TopicId > 0L)
                    {
                        // IsPicChanged is parsed only on the update path. A missing value converts
                        // to 0, while non-numeric text throws and is reported as "Error in adding
                        // topic.".
                        topic.IsPicChanged = Convert.ToInt32(isPicChanged);
                        // The feed detail is reloaded only when the update reports Result > 0.
                        // Otherwise the update's error is handed on.
                        CommonServiceResponse<bool> updateResponse = this._DiscussBL.UpdateTopic(topic, tokenResponse.Result_value);
                        if (updateResponse.Result > 0)
                        {
                            ModuleIdRequestModel moduleIdReq = new ModuleIdRequestModel();
                            moduleIdReq.ModuleId = topic.TopicId;
                            // The whole serviceResponse is replaced by the detail of the topic
                            // just updated, looked up by its own TopicId.
                            serviceResponse = this.GetFeedDetail(moduleIdReq, tokenResponse.Result_value);
                        }
                        else
                            serviceResponse.Error_value = updateResponse.Error_value;
                    }
                    else
                    {
                        // CreateTopic also receives the client address from GetClientAddress,
                        // which the update call does not.
                        CommonServiceResponse<long> createResponse = this._DiscussBL.CreateTopic(topic, tokenResponse.Result_value, this.GetClientAddress());
                        // A failed create hands its error on, just like a failed update.
                        if (createResponse.Result > 0)
                        {
                            ModuleIdRequestModel moduleIdReq = new ModuleIdRequestModel();
                            moduleIdReq.ModuleId = createResponse.Result_value;
                            // The new topic's id comes from createResponse.Result_value, so the
                            // reply describes the topic just created.
                            serviceResponse = this.GetFeedDetail(moduleIdReq, tokenResponse.Result_value);
                        }
                        else
                            serviceResponse.Error_value = createResponse.Error_value;
                    }
                }
                else
                {
                    // A rejected token returns here, after the body was parsed but before any
                    // upload or topic write.
                    serviceResponse.Result = 0;
                    serviceResponse.Error_value = new CommonCustomError()
                    {
                        ErrorCode = tokenResponse.Error_value.ErrorCode,
                        ErrorText = tokenResponse.Error_value.ErrorText
                    };
                    return serviceResponse;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while parsing, converting, uploading or writing is logged
                // and reported as error 101 "Error in adding topic.", which differs in wording
                // from the upload failure text.
                logger.Error(ex);
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding topic."
                };
            }
            // Reached after the create or update branch or after the catch; on the write paths it
            // holds either the rebuilt detail or only the handed-on error.
            return serviceResponse;
        }


        /// <summary>
        /// Deletes the feed topic named in RequestParam through _DiscussBL.DeleteTopic and returns
        /// its bool response unchanged.
        /// </summary>
        public CommonServiceResponse<bool> DeleteFeed(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeleteFeed");
            CommonServiceResponse<bool> serviceResponse = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._DiscussBL.DeleteTopic(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Lists one page of feed topics through _DiscussBL.GetUserTopicList, after logging the
        /// filter's SubModuleId.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetArtistFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("GetArtistFeedList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // A missing Filter is logged as null; the data-access layer answers it.
                logger.Info(_Request.RequestParam.Filter?.SubModuleId);
                return this._DiscussBL.GetUserTopicList(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Lists one page of feed topics through _DiscussBL.GetSearchFindTopicList. Paging and
        /// filtering are decided entirely by the business layer.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("GetSearchFindTopicList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._DiscussBL.GetSearchFindTopicList(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Token-checked feed detail: it loads the topic, then its first page of latest comments,
        /// and packs both into one LastVisitViewModel. Unlike the other operations, the token
        /// failure is handled after the success branch rather than before it.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> GetFeedDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("GetLastVisitTopicDetail");
            CommonServiceResponse<LastVisitViewModel> serviceResponse = new CommonServiceResponse<LastVisitViewModel>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result > 0)
            {
                // Topic lookup comes first; if it fails, comments are not requested and the
                // topic's error is returned.
                CommonServiceResponse<AdvancedTopicViewModel> topicDetail = this._DiscussBL.GetLastVisitTopicDetail(_Request.RequestParam, tokenResponse.Result_value);
                if (topicDetail.Result > 0)
                {
                    // Result is set to 1 as soon as the topic loads, so a later comment failure
                    // still leaves a successful reply.
                    serviceResponse.Result = 1L;
                    serviceResponse.Result_value = new LastVisitViewModel();
                    serviceResponse.Result_value.TopicDetail = new AdvancedTopicViewModel();
                    serviceResponse.Result_value.TopicDetail = topicDetail.Result_value;
                    // The comment request is always page 1 with CommentId 0, for the topic whose
                    // id is ModuleId. For example, ModuleId 42 asks for the first page of comments
                    // on topic 42.
                    CommonPagingFilterRequest<TopicCommentsRequestViewModel> filter = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                    filter.PageIndex = 1;
                    filter.Filter = new TopicCommentsRequestViewModel();
                    filter.Filter.TopicId = _Request.RequestParam.ModuleId;
                    filter.Filter.CommentId = 0L;
                    // This operation uses GetTopicLatestCommentList, while the overload below uses
                    // GetTopicCommentList.
                    CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> commentsResponse = this._DiscussBL.GetTopicLatestCommentList(filter, tokenResponse.Result_value);
                    // If the comment call fails, TopicCommentsDetail is left unset and the reply
                    // still carries the topic with Result 1.
                    if (commentsResponse.Result > 0)
                    {
                        serviceResponse.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                        // PageIndex is forced to 1 to match the request filter. RecordsPerPage,
                        // TotalRecords and LatestCount are copied from the business-layer result.
                        serviceResponse.Result_value.TopicCommentsDetail.PageIndex = 1;
                        serviceResponse.Result_value.TopicCommentsDetail.RecordsPerPage = commentsResponse.Result_value.RecordsPerPage;
                        serviceResponse.Result_value.TopicCommentsDetail.TotalRecords = commentsResponse.Result_value.TotalRecords;
                        serviceResponse.Result_value.TopicCommentsDetail.LatestCount = commentsResponse.Result_value.LatestCount;
                        // The freshly made list is immediately replaced, so SearchResult ends up
                        // as the business layer's list itself.
                        serviceResponse.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                        serviceResponse.Result_value.TopicCommentsDetail.SearchResult = commentsResponse.Result_value.SearchResult;
                    }
                }
                else
                {
                    // A failed topic lookup passes on that lookup's error code and text with
                    // Result 0.
                    serviceResponse.Result = 0;
                    serviceResponse.Error_value = new CommonCustomError()
                    {
                        ErrorCode = topicDetail.Error_value.ErrorCode,
                        ErrorText = topicDetail.Error_value.ErrorText
                    };
                }
                return serviceResponse;
            }
            // Reached only when the token check fails, since the success branch returns above.
            serviceResponse.Result = 0;
            serviceResponse.Error_value = new CommonCustomError()
            {
                ErrorCode = tokenResponse.Error_value.ErrorCode,
                ErrorText = tokenResponse.Error_value.ErrorText
            };
            return serviceResponse;
        }

        /// <summary>
        /// Untokened variant used by CreateEditFeed after a write: it trusts the given UserId and
        /// builds the same topic and first-page comment reply without a token check.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> GetFeedDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("GetFeedDetail");
            CommonServiceResponse<LastVisitViewModel> serviceResponse = new CommonServiceResponse<LastVisitViewModel>();
            CommonServiceResponse<AdvancedTopicViewModel> topicDetail = this._DiscussBL.GetLastVisitTopicDetail(_Request, UserId);
            if (topicDetail.Result > 0)
            {
                serviceResponse.Result = 1L;
                serviceResponse.Result_value = new LastVisitViewModel();
                serviceResponse.Result_value.TopicDetail = new AdvancedTopicViewModel();
                serviceResponse.Result_value.TopicDetail = topicDetail.Result_value;
                CommonPagingFilterRequest<TopicCommentsRequestViewModel> filter = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                filter.PageIndex = 1;
                filter.Filter = new TopicCommentsRequestViewModel();
                filter.Filter.TopicId = _Request.ModuleId;
                filter.Filter.CommentId = 0L;
                // Comments here come from GetTopicCommentList, and LatestCount is not copied,
                // unlike in the token-checked version.
                CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> commentsResponse = this._DiscussBL.GetTopicCommentList(filter, UserId);
                if (commentsResponse.Result > 0)
                {
                    // Built only when comments load; PageIndex is fixed at 1 to match the request,
                    // and the other paging values come from the business result.
                    serviceResponse.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                    serviceResponse.Result_value.TopicCommentsDetail.PageIndex = 1;
                    serviceResponse.Result_value.TopicCommentsDetail.RecordsPerPage = commentsResponse.Result_value.RecordsPerPage;
                    serviceResponse.Result_value.TopicCommentsDetail.TotalRecords = commentsResponse.Result_value.TotalRecords;
                    serviceResponse.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                    serviceResponse.Result_value.TopicCommentsDetail.SearchResult = commentsResponse.Result_value.SearchResult;
                }
            }
            else
            {
                // A failed topic lookup yields Result 0 with the lookup's error, and comments are
                // not fetched.
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = topicDetail.Error_value.ErrorCode,
                    ErrorText = topicDetail.Error_value.ErrorText
                };
            }
            return serviceResponse;
        }

        /// <summary>
        /// Sends a band-member connect request as the caller and returns the artist profile
        /// produced by _PatronageBL.
        /// </summary>
        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> SendBandMemberConnectRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request)
        {
            logger.Info("CMService: SendBandMemberConnectRequest");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.SendBandMemberConnectRequest(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Answers a band-member connect request. It forwards to SendResponseToMemberConnectRequest
        /// and returns that artist profile response.
        /// </summary>
        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ResponseToBandMemberRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request)
        {
            logger.Info("CMService: ResponseToBandMemberRequest");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.SendResponseToMemberConnectRequest(_Request.RequestParam, tokenResponse.Result_value);
            }
        }

        /// <summary>
        /// Returns one building's detail by the int in RequestParam. The token must be valid, but
        /// the caller's user id is not passed to _BuildingBL.
        /// </summary>
        public CommonServiceResponse<BuildingViewModel> BuildingDetail(CommonServiceRequestWithToken<int> _Request)
        {
            logger.Info("BuildingDetail");
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result > 0)
            {
                return this._BuildingBL.BuildingDetail(_Request.RequestParam);
            }
            // A rejected token yields Result 0 with the token check's error code and text.
            return new CommonServiceResponse<BuildingViewModel>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                }
            };
        }

        /// <summary>
        /// Lists the rooms of the building whose int id is in RequestParam, passing the caller's
        /// user id to _BuildingBL.
        /// </summary>
        public CommonServiceResponse<List<RoomViewModel>> BuildingRoomList(CommonServiceRequestWithToken<int> _Request)
        {
            logger.Info("BuildingRoomList");
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result > 0)
            {
                return this._BuildingBL.BuildingRoomList(_Request.RequestParam, tokenResponse.Result_value);
            }
            return new CommonServiceResponse<List<RoomViewModel>>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                }
            };
        }

        /// <summary>
        /// Returns the rooms matching the room filter, passing the caller's user id; filtering
        /// itself happens in _BuildingBL.
        /// </summary>
        public CommonServiceResponse<List<RoomViewModel>> FilterRooms(CommonServiceRequestWithToken<RoomFilterRequestViewModel> _Request)
        {
            logger.Info("FilterRooms");
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result > 0)
            {
                return this._BuildingBL.FilterRooms(_Request.RequestParam, tokenResponse.Result_value);
            }
            return new CommonServiceResponse<List<RoomViewModel>>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = tokenResponse.Error_value.ErrorCode,
                    ErrorText = tokenResponse.Error_value.ErrorText
                }
            };
        }

        /// <summary>
        /// Adds a booking for the caller through _BookingBL and returns its string response
        /// unchanged.
        /// </summary>
        public CommonServiceResponse<string> AddBooking(CommonServiceRequestWithToken<BookingViewModel> _Request)
        {
            logger.Info("CMService: AddBooking");
            CommonServiceResponse<long> tokenResponse = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResponse.Result <= 0)
            {
                return new CommonServiceResponse<string>()
                {
                    Result = 0,
                    Error_value = new CommonCustomError()
                    {
                        ErrorCode = tokenResponse.Error_value.ErrorCode,
                        ErrorText = tokenResponse.Error_value.ErrorText
                    }
                };
            }
            else
            {
                // Marks in the log that the token passed and the booking call is about to run.
                logger.Info("CMService: AddBooking 1.1");
                return this._BookingBL.AddBooking(_Request.RequestParam, tokenResponse.Result_value);
            }
        }
    }
}
