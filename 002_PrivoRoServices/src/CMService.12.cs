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
        /// Every token-wrapped endpoint follows the same pattern. IsAuthenticationTokenValid
        /// returns Result &gt; 0 with the user id in Result_value for a valid token; otherwise its
        /// error code and text are copied into a fresh response with Result 0, and the business
        /// layer is never called.
        /// </summary>
        public CommonServiceResponse<List<DonationPlanViewModel>> DeleteDonationPlanDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CMService.logger.Info("CMService: DeleteDonationPlanDetail");
            CommonServiceResponse<List<DonationPlanViewModel>> serviceResponse = new CommonServiceResponse<List<DonationPlanViewModel>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            // Result is compared as a long, so zero and negative values are both treated as an
            // invalid token.
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // The user id from the token is passed to the business layer, which decides
                // ownership, rather than any id sent in the request.
                return this._PatronageBL.DeleteDonationPlanDetail(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ArtistFollowUnFollow(CommonServiceRequestWithToken<ArtistFollowUnFollowViewModel> _Request)
        {
            CMService.logger.Info("CMService: ArtistProfileFeaturesSettings");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.ArtistFollowUnFollow(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<long> CreateMessageWindow(CommonServiceRequestWithToken<ArtistMessageWindowViewModel> _Request)
        {
            CMService.logger.Info("CMService: ArtistProfileFeaturesSettings");
            CommonServiceResponse<long> serviceResponse = new CommonServiceResponse<long>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.CreateMessageWindow(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserMessageWindowList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CMService.logger.Info("CMService: GetUserMessageWindowList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetUserMessageWindowList(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> GetPatronList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CMService.logger.Info("CMService: GetPatronList");
            CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetPatronList(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>> GetRecentArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<long>> _Request)
        {
            CMService.logger.Info("CMService: GetRecentArtistList");
            CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.GetRecentArtistList(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<string> AddDonationSubscription(CommonServiceRequestWithToken<BookArtistDonationViewModel> _Request)
        {
            CMService.logger.Info("CMService: AddDonationSubscription");
            CommonServiceResponse<string> serviceResponse = new CommonServiceResponse<string>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // Writes the user id and every booking field to the Info log before delegating, so
                // each subscription request leaves these values in the log.
                CMService.logger.Info<long>(serviceResponse1.Result_value);
                CMService.logger.Info<CMModules>(_Request.RequestParam.Module);
                CMService.logger.Info<long>(_Request.RequestParam.ModuleId);
                CMService.logger.Info(_Request.RequestParam.BookingNote);
                CMService.logger.Info<long>(_Request.RequestParam.StartDate);
                CMService.logger.Info<long>(_Request.RequestParam.EndDate);
                CMService.logger.Info<long>(_Request.RequestParam.IsEndDateEntered);
                return this._PatronageBL.AddDonationSubscription(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        /// <summary>
        /// Reads a multipart/form-data body instead of a typed request. The authentication token
        /// arrives as a form field, not as a wrapped request, so parsing must finish before the
        /// token can be checked. Any exception from parsing, conversion, upload or the business
        /// layer is caught below and reported as error 101.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> CreateEditFeed(Stream _Request)
        {
            CMService.logger.Info("CMService: CreateEditFeed");
            CommonServiceResponse<LastVisitViewModel> serviceResponse = new CommonServiceResponse<LastVisitViewModel>();
            try
            {
                CMService.logger.Info("1");
                MultipartFormDataParser multipartFormDataParser = new MultipartFormDataParser(_Request);
                CMService.logger.Info("parameter start");
                // Every form field is logged, but the AuthenticationToken value is masked as
                // "***". Any new field that carries a credential needs the same masking here, or
                // it will reach the log in plain text.
                foreach (ParameterPart parameterPart in multipartFormDataParser.Parameters)
                    CMService.logger.Info("parameter: " + parameterPart.Name + " : " + (parameterPart.Name == "AuthenticationToken" ? "***" : parameterPart.Data));
                CMService.logger.Info("parameter end");
                CMService.logger.Info("2");
                // AuthenticationToken, TopicId, Title, Detail, TopicMediaType and IsPicChanged are
                // read without a fallback. If the parser throws for a missing field, the outer
                // catch turns it into the generic "Error in adding topic." response.
                string parameterValue1 = multipartFormDataParser.GetParameterValue("AuthenticationToken");
                CMService.logger.Info("3");
                string parameterValue2 = multipartFormDataParser.GetParameterValue("TopicId");
                string parameterValue3 = multipartFormDataParser.GetParameterValue("Title");
                CMService.logger.Info("4");
                string parameterValue4 = multipartFormDataParser.GetParameterValue("Detail");
                CMService.logger.Info("5");
                string parameterValue5;
                // TopicType is optional. When reading it throws, it defaults to "1", and then none
                // of the checks further down set topic.Type.
                try
                {
                    parameterValue5 = multipartFormDataParser.GetParameterValue("TopicType");
                }
                catch
                {
                    parameterValue5 = "1";
                }
                CMService.logger.Info("6");
                string parameterValue6;
                // ModuleId is optional. When reading it throws, it defaults to "0", so
                // Convert.ToInt64 later yields ModuleId 0.
                try
                {
                    parameterValue6 = multipartFormDataParser.GetParameterValue("ModuleId");
                }
                catch
                {
                    parameterValue6 = "0";
                }
                CMService.logger.Info("7");
                string parameterValue7 = multipartFormDataParser.GetParameterValue("TopicMediaType");
                CMService.logger.Info("8");
                string parameterValue8 = multipartFormDataParser.GetParameterValue("IsPicChanged");
                string FileName = string.Empty;
                string ContentType = string.Empty;
                byte[] ByteArray = (byte[])null;
                // Only the first uploaded file is used, and only if its stream is not empty. Any
                // further files are ignored, and a zero-length part counts as no upload, leaving
                // ByteArray null.
                if (multipartFormDataParser.Files != null && multipartFormDataParser.Files.Count > 0 && multipartFormDataParser.Files.First<FilePart>().Data.Length > 0L)
                {
                    FilePart file = multipartFormDataParser.Files.First<FilePart>();
                    CMService.logger.Info("13");
                    FileName = file.FileName;
                    CMService.logger.Info("14");
                    ContentType = file.ContentType;
                    CMService.logger.Info("15");
                    Stream data = file.Data;
                    CMService.logger.Info("16");
                    // The file is buffered into memory before the token is validated. A request
                    // with a bad token still pays the cost of reading the whole upload.
                    ByteArray = this.ToByteArray(data);
                    CMService.logger.Info("17");
                }
                // The token is checked only after all fields and the file have been read. A
                // positive Result means the token is valid, and Result_value is the user id passed
                // to every later call.
                CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(parameterValue1);
                if (serviceResponse1.Result > (long)0)
                {
                    TopicViewModel topic = new TopicViewModel();
                    // Convert.ToInt64 throws on non-numeric text, which ends in the outer catch. A
                    // null TopicId converts to 0, and 0 makes this a create rather than an update.
                    topic.TopicId = Convert.ToInt64(parameterValue2);
                    topic.Title = parameterValue3;
                    topic.Detail = parameterValue4;
                    // Only "4" maps to Feed and only "5" maps to Band. Any other value, including
                    // the default "1", leaves Type at whatever TopicViewModel initialises it to.
                    if (parameterValue5 == "4")
                        topic.Type = TopicType.Feed;
                    else if (parameterValue5 == "5")
                        topic.Type = TopicType.Band;
                    topic.ModuleId = Convert.ToInt64(parameterValue6);
                    // Upload happens only when a non-empty file was found. A text-only post skips
                    // straight to the create or update step.
                    if (ByteArray != null)
                    {
                        UploadMediaRequest uploadMediaRequest = new UploadMediaRequest();
                        uploadMediaRequest.FileName = FileName;
                        uploadMediaRequest.FileContents = ByteArray;
                        uploadMediaRequest.Module = CMModules.Discuss;
                        uploadMediaRequest.GalleryType = GalleryType.DiscussImages;
                        // TopicMediaType "1" is Image and "2" is Video. Any other value leaves
                        // TypeOfMedia at its default, and the upload still runs with that value.
                        if (parameterValue7 == "1")
                            uploadMediaRequest.TypeOfMedia = MediaType.Image;
                        else if (parameterValue7 == "2")
                            uploadMediaRequest.TypeOfMedia = MediaType.Video;
                        uploadMediaRequest.ContentType = ContentType;
                        UploadMediaResult uploadMediaResult = this._MediaBL.UploadMedia(uploadMediaRequest, serviceResponse1.Result_value);
                        // If the upload fails, the method returns error 101 before any topic is
                        // created or updated, so no topic row is written without its media.
                        if (uploadMediaResult.Result)
                        {
                            // The three URLs are copied only after a successful upload. The _T and
                            // _S variants come straight from UploadMediaResult.
                            topic.TopicMediaType = new MediaType?(uploadMediaRequest.TypeOfMedia);
                            topic.ImageURL = uploadMediaResult.MediaURL;
                            topic.ImageURL_T = uploadMediaResult.MediaURL_T;
                            topic.ImageURL_S = uploadMediaResult.MediaURL_S;
                        }
                        else
                        {
                            serviceResponse.Result = 0;
                            serviceResponse.Error_value = new CommonCustomError()
                            {
                                ErrorCode = 101,
                                ErrorText = "Error in adding feed."
                            };
                            return serviceResponse;
                        }
                    }
                    // A positive TopicId means edit and anything else means create. IsPicChanged
                    // only matters on the edit path, where Convert.ToInt32 throws on non-numeric
                    // input.
                    if (topic.TopicId > 0L)
                    {
                        topic.IsPicChanged = Convert.ToInt32(parameterValue8);
                        // The feed detail is reloaded only when the update reports Result > 0.
                        // Otherwise the response stays as built at the start, with Result unset
                        // and no error value, and is returned as-is.
                        if (this._DiscussBL.UpdateTopic(topic, serviceResponse1.Result_value).Result > 0)
                        {
                            ModuleIdRequestModel moduleIdReq = new ModuleIdRequestModel();
                            moduleIdReq.ModuleId = topic.TopicId;
                            serviceResponse = this.GetFeedDetail(moduleIdReq, serviceResponse1.Result_value);
                        }
                    }
                    else
                    {
                        // The create call also passes the caller's address from GetClientAddress.
                        // The new topic id comes back in Result_value, and that id is used to
                        // reload the detail.
                        CommonServiceResponse<long> serviceResponse2 = this._DiscussBL.CreateTopic(topic, serviceResponse1.Result_value, this.GetClientAddress());
                        // A failed create falls through with an empty response carrying no error
                        // value, just like a failed update.
                        if (serviceResponse2.Result > (long)0)
                        {
                            ModuleIdRequestModel moduleIdReq = new ModuleIdRequestModel();
                            moduleIdReq.ModuleId = serviceResponse2.Result_value;
                            serviceResponse = this.GetFeedDetail(moduleIdReq, serviceResponse1.Result_value);
                        }
                    }
                }
                else
                {
                    serviceResponse.Result = 0;
                    serviceResponse.Error_value = new CommonCustomError()
                    {
                        ErrorCode = serviceResponse1.Error_value.ErrorCode,
                        ErrorText = serviceResponse1.Error_value.ErrorText
                    };
                    return serviceResponse;
                }
            }
            catch (Exception ex)
            {
                CMService.logger.Error<Exception>(ex);
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding topic."
                };
            }
            // Reached after a successful create or update, or when the update or create call
            // returned a non-positive Result.
            return serviceResponse;
        }


        public CommonServiceResponse<bool> DeleteFeed(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CMService.logger.Info("DeleteFeed");
            CommonServiceResponse<bool> serviceResponse = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._DiscussBL.DeleteTopic(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetArtistFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CMService.logger.Info("GetArtistFeedList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                // Dereferences Filter before delegating, so a request with a null Filter throws
                // here instead of returning an error response.
                CMService.logger.Info<long>(_Request.RequestParam.Filter.SubModuleId);
                return this._DiscussBL.GetUserTopicList(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CMService.logger.Info("GetSearchFindTopicList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> serviceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._DiscussBL.GetSearchFindTopicList(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        /// <summary>
        /// Token-checked entry point for a feed's detail. It loads the topic first, and the first
        /// page of comments only if the topic is found.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> GetFeedDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CMService.logger.Info("GetLastVisitTopicDetail");
            CommonServiceResponse<LastVisitViewModel> serviceResponse1 = new CommonServiceResponse<LastVisitViewModel>();
            CommonServiceResponse<long> serviceResponse2 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            // The authenticated path returns from inside this block. The code after it runs only
            // for an invalid token.
            if (serviceResponse2.Result > (long)0)
            {
                CommonServiceResponse<AdvancedTopicViewModel> topicDetail = this._DiscussBL.GetLastVisitTopicDetail(_Request.RequestParam, serviceResponse2.Result_value);
                // The comments are attached only when the topic lookup succeeds. If the comment
                // lookup fails, the response still has Result 1 but TopicCommentsDetail is left
                // unset.
                if (topicDetail.Result > (long)0)
                {
                    serviceResponse1.Result = 1L;
                    serviceResponse1.Result_value = new LastVisitViewModel();
                    serviceResponse1.Result_value.TopicDetail = new AdvancedTopicViewModel();
                    serviceResponse1.Result_value.TopicDetail = topicDetail.Result_value;
                    CommonPagingFilterRequest<TopicCommentsRequestViewModel> filter = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                    filter.PageIndex = 1;
                    filter.Filter = new TopicCommentsRequestViewModel();
                    filter.Filter.TopicId = _Request.RequestParam.ModuleId;
                    filter.Filter.CommentId = 0L;
                    // This overload calls GetTopicLatestCommentList, while the internal overload
                    // below calls GetTopicCommentList. The two entry points can therefore return
                    // different comment pages for the same topic.
                    CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> serviceResponse3 = this._DiscussBL.GetTopicLatestCommentList(filter, serviceResponse2.Result_value);
                    if (serviceResponse3.Result > (long)0)
                    {
                        serviceResponse1.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                        // PageIndex is forced to 1 to match the request filter. RecordsPerPage,
                        // TotalRecords and LatestCount are copied from the business-layer result.
                        serviceResponse1.Result_value.TopicCommentsDetail.PageIndex = 1;
                        serviceResponse1.Result_value.TopicCommentsDetail.RecordsPerPage = serviceResponse3.Result_value.RecordsPerPage;
                        serviceResponse1.Result_value.TopicCommentsDetail.TotalRecords = serviceResponse3.Result_value.TotalRecords;
                        serviceResponse1.Result_value.TopicCommentsDetail.LatestCount = serviceResponse3.Result_value.LatestCount;
                        serviceResponse1.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                        serviceResponse1.Result_value.TopicCommentsDetail.SearchResult = serviceResponse3.Result_value.SearchResult;
                    }
                }
                else
                {
                    serviceResponse1.Result = 0;
                    serviceResponse1.Error_value = new CommonCustomError()
                    {
                        ErrorCode = topicDetail.Error_value.ErrorCode,
                        ErrorText = topicDetail.Error_value.ErrorText
                    };
                }
                return serviceResponse1;
            }
            serviceResponse1.Result = 0;
            serviceResponse1.Error_value = new CommonCustomError()
            {
                ErrorCode = serviceResponse2.Error_value.ErrorCode,
                ErrorText = serviceResponse2.Error_value.ErrorText
            };
            return serviceResponse1;
        }

        /// <summary>
        /// Internal overload used by CreateEditFeed after a save. It takes an already-validated
        /// user id and does no token check of its own.
        /// </summary>
        public CommonServiceResponse<LastVisitViewModel> GetFeedDetail(ModuleIdRequestModel _Request, long UserId)
        {
            CMService.logger.Info("GetFeedDetail");
            CommonServiceResponse<LastVisitViewModel> serviceResponse1 = new CommonServiceResponse<LastVisitViewModel>();
            CommonServiceResponse<AdvancedTopicViewModel> topicDetail = this._DiscussBL.GetLastVisitTopicDetail(_Request, UserId);
            if (topicDetail.Result > (long)0)
            {
                serviceResponse1.Result = 1L;
                serviceResponse1.Result_value = new LastVisitViewModel();
                serviceResponse1.Result_value.TopicDetail = new AdvancedTopicViewModel();
                serviceResponse1.Result_value.TopicDetail = topicDetail.Result_value;
                CommonPagingFilterRequest<TopicCommentsRequestViewModel> filter = new CommonPagingFilterRequest<TopicCommentsRequestViewModel>();
                filter.PageIndex = 1;
                filter.Filter = new TopicCommentsRequestViewModel();
                filter.Filter.TopicId = _Request.ModuleId;
                filter.Filter.CommentId = 0L;
                // Uses GetTopicCommentList, starting from page 1 with CommentId 0, which differs
                // from the token-checked overload.
                CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> serviceResponse2 = this._DiscussBL.GetTopicCommentList(filter, UserId);
                if (serviceResponse2.Result > (long)0)
                {
                    serviceResponse1.Result_value.TopicCommentsDetail = new CommonPagingResultContainer<List<TopicCommentViewModel>>();
                    serviceResponse1.Result_value.TopicCommentsDetail.PageIndex = 1;
                    serviceResponse1.Result_value.TopicCommentsDetail.RecordsPerPage = serviceResponse2.Result_value.RecordsPerPage;
                    serviceResponse1.Result_value.TopicCommentsDetail.TotalRecords = serviceResponse2.Result_value.TotalRecords;
                    serviceResponse1.Result_value.TopicCommentsDetail.SearchResult = new List<TopicCommentViewModel>();
                    serviceResponse1.Result_value.TopicCommentsDetail.SearchResult = serviceResponse2.Result_value.SearchResult;
                }
            }
            else
            {
                serviceResponse1.Result = 0;
                serviceResponse1.Error_value = new CommonCustomError()
                {
                    ErrorCode = topicDetail.Error_value.ErrorCode,
                    ErrorText = topicDetail.Error_value.ErrorText
                };
            }
            return serviceResponse1;
        }

        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> SendBandMemberConnectRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request)
        {
            CMService.logger.Info("CMService: SendBandMemberConnectRequest");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.SendBandMemberConnectRequest(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ResponseToBandMemberRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request)
        {
            CMService.logger.Info("CMService: ResponseToBandMemberRequest");
            CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> serviceResponse = new CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel>();
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                serviceResponse.Result = 0;
                serviceResponse.Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                };
                return serviceResponse;
            }
            else
            {
                return this._PatronageBL.SendResponseToMemberConnectRequest(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }

        public CommonServiceResponse<BuildingViewModel> BuildingDetail(CommonServiceRequestWithToken<int> _Request)
        {
            CMService.logger.Info("BuildingDetail");
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            // BuildingDetail uses the token only as a gate. Unlike the other building calls, the
            // user id is not passed on to the business layer.
            if (serviceResponse1.Result > (long)0)
            {
                return this._BuildingBL.BuildingDetail(_Request.RequestParam);
            }
            return new CommonServiceResponse<BuildingViewModel>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                }
            };
        }

        public CommonServiceResponse<List<RoomViewModel>> BuildingRoomList(CommonServiceRequestWithToken<int> _Request)
        {
            CMService.logger.Info("BuildingRoomList");
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result > (long)0)
            {
                return this._BuildingBL.BuildingRoomList(_Request.RequestParam, serviceResponse1.Result_value);
            }
            return new CommonServiceResponse<List<RoomViewModel>>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                }
            };
        }

        public CommonServiceResponse<List<RoomViewModel>> FilterRooms(CommonServiceRequestWithToken<RoomFilterRequestViewModel> _Request)
        {
            CMService.logger.Info("FilterRooms");
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result > (long)0)
            {
                return this._BuildingBL.FilterRooms(_Request.RequestParam, serviceResponse1.Result_value);
            }
            return new CommonServiceResponse<List<RoomViewModel>>()
            {
                Result = 0,
                Error_value = new CommonCustomError()
                {
                    ErrorCode = serviceResponse1.Error_value.ErrorCode,
                    ErrorText = serviceResponse1.Error_value.ErrorText
                }
            };
        }

        /// <summary>
        /// Returns a new response directly on failure instead of filling in a pre-built one. The
        /// outcome is the same as in the other endpoints: Result 0 with the token's error copied
        /// over.
        /// </summary>
        public CommonServiceResponse<string> AddBooking(CommonServiceRequestWithToken<BookingViewModel> _Request)
        {
            CMService.logger.Info("CMService: AddBooking");
            CommonServiceResponse<long> serviceResponse1 = this._UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (serviceResponse1.Result <= (long)0)
            {
                return new CommonServiceResponse<string>()
                {
                    Result = 0,
                    Error_value = new CommonCustomError()
                    {
                        ErrorCode = serviceResponse1.Error_value.ErrorCode,
                        ErrorText = serviceResponse1.Error_value.ErrorText
                    }
                };
            }
            else
            {
                CMService.logger.Info("CMService: AddBooking 1.1");
                return this._BookingBL.AddBooking(_Request.RequestParam, serviceResponse1.Result_value);
            }
        }
    }
}
