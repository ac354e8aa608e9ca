/*
 * Service endpoints for spaces and beat redemption, each a thin gate in front of a business-layer
 * object. Each method hands the request's authentication token to
 * _UserBL.IsAuthenticationTokenValid. When the returned Result is above zero, it forwards
 * RequestParam and the returned Result_value to a call on _SpaceBL, _MediaBL, _SocialMediaBL,
 * _BandBL, _ForSaleBL, _ReadBL, _LearnBL, _DiscussBL, _BeatsBL or _UserBL, and returns that call's
 * response unchanged. When validation fails, a fresh response goes back with Result 0 and the
 * validation error's code and text copied across. Space image upload differs: its token and fields
 * arrive in a raw multipart stream that is parsed here, and any exception becomes error code 101.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrivoRo.BusinessLayer;
using PrivoRo.BusinessLayer.Band;
using PrivoRo.BusinessLayer.Beats;
using PrivoRo.BusinessLayer.CommonUtilities;
using PrivoRo.BusinessLayer.Discuss;
using PrivoRo.BusinessLayer.ForSale;
using PrivoRo.BusinessLayer.Learn;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.Read;
using PrivoRo.BusinessLayer.Space;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Band;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.ForSale;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Media;
using PrivoRo.Models.Read;
using PrivoRo.Models.Space;
using PrivoRo.Models.User;
using HttpMultipartParser;
using NLog;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        #region Space

        /// <summary>
        /// Forwards the space id to _SpaceBL.RemoveSpaceFromFavouriteList along with
        /// GetClientAddress(); in this region only this method, AddSpace and UploadSpaceImage pass
        /// the client address on.
        /// </summary>
        public CommonServiceResponse<bool> RemoveSpaceFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: RemoveSpaceFromFavouriteList");

            var response = new CommonServiceResponse<bool>();
            // Validation comes first. Only a Result above zero counts as success, so a zero or
            // negative Result falls through to the error path below.
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.RemoveSpaceFromFavouriteList(_Request.RequestParam, tokenValidationResponse.Result_value, GetClientAddress());
            // Error path: Result 0 marks the failure, and the code and text are copied into a new
            // CommonCustomError. This expects Error_value to be set whenever Result is not above
            // zero, since reading it when null would throw.
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Pages through spaces with a string filter. Paging and filtering are left entirely to
        /// _SpaceBL.GetUserSpaceList, which receives the client's paging object as is.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            logger.Info("CMService: GetUserSpaceList");
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.GetUserSpaceList(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The long result comes straight from _SpaceBL.AddSpace; this layer adds only the token
        /// check and the client address.
        /// </summary>
        public CommonServiceResponse<long> AddSpace(CommonServiceRequestWithToken<SpaceViewModel> _Request)
        {
            logger.Info("CMService: AddSpace");
            var response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.AddSpace(_Request.RequestParam, tokenValidationResponse.Result_value, GetClientAddress());
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Same gate and the same SpaceViewModel shape as AddSpace, but no client address is passed
        /// and the result is a bool.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSpace(CommonServiceRequestWithToken<SpaceViewModel> _Request)
        {
            logger.Info("CMService: UpdateSpace");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.UpdateSpace(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Only the token is checked here before forwarding; nothing in this method compares the
        /// space with the validated value, so any such check belongs to _SpaceBL.DeleteSpace.
        /// </summary>
        public CommonServiceResponse<bool> DeleteSpace(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: DeleteSpace");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.DeleteSpace(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// One endpoint covers both directions. The request model is forwarded untouched, so
        /// _SpaceBL decides from its contents which way the state moves.
        /// </summary>
        public CommonServiceResponse<bool> MakeSpacePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("CMService: MakeSpacePublishUnPublish");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.MakeSpacePublishUnPublish(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Takes the raw request body instead of a typed request, because the image and its fields
        /// come as multipart form data. Everything in the try, validation included, is covered by
        /// the catch that maps any exception to code 101.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UploadSpaceImage(Stream ImageContent)
        {
            logger.Info("CMService: UploadSpaceImage");
            logger.Info("Mobile Service UploadSpaceImage function called.");
            logger.Info("Image Content: " + ImageContent);
            var response = new CommonServiceResponse<MediaViewModel>();
            try
            {
                logger.Info("1");
                // Parsing reads the stream; a body that is not valid multipart throws here and
                // ends in the catch.
                var parser = new MultipartFormDataParser(ImageContent);
                logger.Info("parameter start");
                foreach (ParameterPart para in parser.Parameters)
                {
                    // The token's value is masked in the log by a case-insensitive name match, so
                    // it is written as *** whatever its casing. Every other parameter is logged in
                    // full.
                    logger.Info("parameter: " + para.Name + " : " + (string.Equals(para.Name, "authenticationtoken", StringComparison.OrdinalIgnoreCase) ? "***" : para.Data));
                }
                logger.Info("parameter end");
                logger.Info("Parser: " + parser.Parameters);
                // Files.First() throws InvalidOperationException when the body has no file part. A
                // request without an image therefore fails here, before the token is read, and the
                // client gets code 101.
                logger.Info("Parser File: " + parser.Files.First());
                
                logger.Info("2");
                // The token travels as a form field named authenticationtoken, which is why
                // validation can only happen after parsing.
                var authenticationToken = parser.GetParameterValue("authenticationtoken");
                logger.Info("3");
                var spaceId = parser.GetParameterValue("spaceid");
                logger.Info("4");
                var imageIndex = parser.GetParameterValue("index");
                logger.Info("5");
                var primary = parser.GetParameterValue("primary");
                logger.Info("6");
                // Logs only whether a token came in, not its value.
                logger.Info("AuthenticationToken: " + (string.IsNullOrEmpty(authenticationToken) ? "missing" : "present"));
                logger.Info("EquipmentID: " + spaceId);
                logger.Info("ImageIndex: " + imageIndex);
                logger.Info("Primary: " + primary);
                var file = parser.Files.First();
                logger.Info("7");
                var fileName = file.FileName;
                logger.Info("8");
                var contentType = file.ContentType;
                logger.Info("9");
                var filestream = file.Data;
                logger.Info("10");
                // The file data is read through ToByteArray here, before the token check below, so
                // the whole upload is read even when the token later fails.
                var fileContents = ToByteArray(filestream);
                logger.Info("11");
                logger.Info("ContentType: " + contentType);
                logger.Info("File Content: " + fileContents);
                logger.Info("File Name: " + fileName);
                // Same Result > 0 rule as the typed endpoints, applied to the token taken from the
                // form.
                CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (tokenValidationResponse.Result > 0)
                {
                    // The upload is filed under the Space module's image gallery with media type
                    // Image, keyed by the spaceid field.
                    var request = new UploadMediaRequest();
                    request.FileName = fileName;
                    request.FileContents = fileContents;
                    request.Module = CMModules.Space;
                    request.GalleryType = GalleryType.Images;
                    // Convert.ToInt64 throws FormatException for a non-numeric spaceid, which the
                    // catch turns into code 101.
                    request.ModuleId = Convert.ToInt64(spaceId);
                    request.TypeOfMedia = MediaType.Image;
                    request.ContentType = contentType;
                    // The media layer's response replaces the local one wholesale and is returned
                    // after the try.
                    response = _MediaBL.UpdateMultipleMediaType(request, tokenValidationResponse.Result_value, GetClientAddress());
                }
                else
                {
                    // Token failure returns at once with the validation error's code and text, not
                    // the generic 101.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    };
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, conversion or the media call is logged and answered
                // with the fixed code 101 and message, so the client never receives the exception
                // text.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in uploading media." };
            }
            return response;
        }

        /// <summary>
        /// Takes a list of ModuleIdRequestModel so several images can go in one call. The whole
        /// list goes to the media layer's DeleteMediaDetail rather than to _SpaceBL.
        /// </summary>
        public CommonServiceResponse<bool> DeleteSpaceImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: DeleteSpaceImage");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _MediaBL.DeleteMediaDetail(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Same paging request and result type as GetUserSpaceList, routed to
        /// _SpaceBL.GetFavouriteSpaceList instead.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFavouriteSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            logger.Info("CMService: GetFavouriteSpaceList");
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.GetFavouriteSpaceList(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Creates a meeting for a space and returns the long that _SpaceBL.ScheduleMeetingForSpace
        /// produces.
        /// </summary>
        public CommonServiceResponse<long> ScheduleMeetingForSpace(CommonServiceRequestWithToken<CreateSpaceScheduleMeetingViewModel> _Request)
        {
            logger.Info("CMService: ScheduleMeetingForSpace");
            var response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                // Date and time are logged before forwarding. A request without RequestParam
                // throws on this line, and this method has no catch, so the exception leaves the
                // method.
                logger.Info(_Request.RequestParam.ScheduleDate);
                logger.Info(_Request.RequestParam.ScheduleTime);
                return _SpaceBL.ScheduleMeetingForSpace(_Request.RequestParam, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Returns the list of ints built by _SpaceBL.GetSuggestedDateTimeForMeeting; their meaning
        /// is set there, not here. SelectedDate is logged first, which needs RequestParam to be
        /// present.
        /// </summary>
        public CommonServiceResponse<List<int>> GetSuggestedDateTimeForMeeting(CommonServiceRequestWithToken<ScheduleMeetingRequestViewModel> _Request)
        {
            logger.Info("CMService: GetSuggestedDateTimeForMeeting");
            var response = new CommonServiceResponse<List<int>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                logger.Info(_Request.RequestParam.SelectedDate);
                return _SpaceBL.GetSuggestedDateTimeForMeeting(_Request.RequestParam, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Takes the same ScheduleMeetingRequestViewModel as GetSuggestedDateTimeForMeeting and has
        /// the same structure; the two differ only in the _SpaceBL method called.
        /// </summary>
        public CommonServiceResponse<List<int>> GetAvailableTimeForSelectedDate(CommonServiceRequestWithToken<ScheduleMeetingRequestViewModel> _Request)
        {
            logger.Info("CMService: GetAvailableTimeForSelectedDate");
            var response = new CommonServiceResponse<List<int>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                logger.Info(_Request.RequestParam.SelectedDate);
                return _SpaceBL.GetAvailableTimeForSelectedDate(_Request.RequestParam, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Looks up a space detail from a ModuleIdRequestModel; how that id is read is left to
        /// _SpaceBL.
        /// </summary>
        public CommonServiceResponse<AdvancedSpaceViewModel> GetSpaceDetailNotificationWithMeetingId(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: GetSpaceDetailNotificationWithMeetingId");
            var response = new CommonServiceResponse<AdvancedSpaceViewModel>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.GetSpaceDetailNotificationWithMeetingId(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        #endregion


        #region Redeem Beats

        /// <summary>
        /// Lists SoundCloud tracks for redemption through _SocialMediaBL. The client's paging
        /// values survive, and only Filter is replaced below.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetAllSoundCloudTrackList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PromoteSongVideoRequestViewModel>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                // ModuleType, the Filter's only field, is set to Listen regardless of what the
                // client sent, so this list is always looked up under that module, with or
                // without a Filter in the request.
                _Request.RequestParam.Filter = new PromoteSongVideoRequestViewModel { ModuleType = CMModules.Listen };
                // The client's request object itself is changed, so the business call sees the
                // Listen filter. A null RequestParam would throw on the assignment above.
                return _SocialMediaBL.GetAllSoundCloudTrackList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Video counterpart of the SoundCloud list, sent to
        /// _SocialMediaBL.GetAllTubeVideoList_RedeemBeat after the same filter replacement.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetAllTubeVideoList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PromoteSongVideoRequestViewModel>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                // Same override as the SoundCloud list: videos for redemption are always looked up
                // under the Listen module.
                _Request.RequestParam.Filter = new PromoteSongVideoRequestViewModel { ModuleType = CMModules.Listen };
                return _SocialMediaBL.GetAllTubeVideoList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The redemption pickers for bands, equipment, spaces and articles share this shape: a
        /// paging request with a string filter, forwarded untouched to the owning module's
        /// _RedeemBeat call.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserBandList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _BandBL.GetUserBandList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Equipment for redemption comes from the for-sale layer, _ForSaleBL.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _ForSaleBL.GetUserEquipmentList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Kept apart from GetUserSpaceList above. It uses the same request and result types but a
        /// different _SpaceBL method, so a change to one does not carry over to the other.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _SpaceBL.GetUserSpaceList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Articles for redemption come from the read layer, _ReadBL.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _ReadBL.GetUserArticleList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The only picker with an int filter; it calls _LearnBL.GetLessonList_RedeemBeat, whose
        /// name has no User prefix.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _LearnBL.GetLessonList_RedeemBeat(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Topics need reshaping before forwarding, because the discuss layer takes a
        /// ModuleIdRequestModel filter instead of a plain string.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            var response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
            {
                // Builds a new paging request that copies PageIndex and PageSize. For example,
                // PageIndex 2, PageSize 10 and Filter "jazz" become PageIndex 2, PageSize 10 with
                // Filter.SearchText "jazz".
                CommonPagingFilterRequest<ModuleIdRequestModel> request = new CommonPagingFilterRequest<ModuleIdRequestModel>
                {
                    PageIndex = _Request.RequestParam.PageIndex,
                    PageSize = _Request.RequestParam.PageSize,
                    Filter = new ModuleIdRequestModel()
                };
                // Filter is created in the initializer above so this assignment has an object to
                // write to; a null string filter is copied across as null.
                request.Filter.SearchText = _Request.RequestParam.Filter;
                return _DiscussBL.GetUserTopicList_RedeemBeat(request, tokenValidationResponse.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The redemption itself: RedeemBeatRequestModel goes to _BeatsBL.RedeemBeats, and the
        /// float it returns reaches the client unchanged. No amount or balance is checked in this
        /// method.
        /// </summary>
        public CommonServiceResponse<float> RedeemBeats(CommonServiceRequestWithToken<RedeemBeatRequestModel> _Request)
        {
            var response = new CommonServiceResponse<float>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _BeatsBL.RedeemBeats(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Fetches user info for a beats exchange through _UserBL, the same object that validated
        /// the token. The validated value is passed alongside the requested user detail.
        /// </summary>
        public CommonServiceResponse<UserBasicInfoViewModel> GetUserInfoForBeatsExchange(CommonServiceRequestWithToken<BeatsExchangeUserDetailViewModel> _Request)
        {
            var response = new CommonServiceResponse<UserBasicInfoViewModel>();
            CommonServiceResponse<long> tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenValidationResponse.Result > 0)
                return _UserBL.GetUserInfoForBeatsExchange(_Request.RequestParam, tokenValidationResponse.Result_value);
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenValidationResponse.Error_value.ErrorCode, ErrorText = tokenValidationResponse.Error_value.ErrorText };
            return response;
        }


        #endregion
    }
}
