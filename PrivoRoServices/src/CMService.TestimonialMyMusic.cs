/*
 * Exposes testimonial and "my music" media operations as service calls that all follow one
 * pattern: validate the authentication token through _UserBL, then, only if the token check
 * returns a Result greater than zero, call _RecordBL with the request and the long value that
 * check returned. Most methods are thin wrappers that hand back the business-layer response object
 * unchanged, so its Result and Error_value meanings come from _RecordBL. GetTestimonialsDetail,
 * GetMyMusicDetail and GetSharedMediaWithMeDetail each make two business-layer calls in a fixed
 * order. They start the second call only when the first returns Result 1, and merge both paged
 * lists into one view model. On a rejected token every method returns Result 0 with a new error
 * holding the code and text from the token check, and no business-layer call is made.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Web;
using HttpMultipartParser;
using System.Web.Configuration;
using NLog;
using PrivoRo.Models.Common;
using PrivoRo.Models.User;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Record;
using PrivoRo.BusinessLayer.Record;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {

        #region ----- Record --------------

        #region Spotlight

        /// <summary>
        /// To get all testimonial detail with not attached to profile and attached to profile testimonial.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<GetTestimonialDetailsViewModel> GetTestimonialsDetail(CommonServiceRequestWithToken<TestimonialRequestViewModel> _Request)
        {
            logger.Info("GetTestimonialNotAttachedToProfile");
            CommonServiceResponse<GetTestimonialDetailsViewModel> response = new CommonServiceResponse<GetTestimonialDetailsViewModel>();
            // A Result greater than zero marks the token as accepted; the long in Result_value is
            // then passed as the second argument to both business-layer calls below.
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // A fresh paging request is built and only ProducerId is copied into it from the
                // caller, so the paging fields keep whatever defaults CommonPagingFilterRequest
                // gives; the same object is reused for both lookups so both lists share that
                // producer filter.
                CommonPagingFilterRequest<TestimonialRequestViewModel> _TestimonialReq = new CommonPagingFilterRequest<TestimonialRequestViewModel>();
                _TestimonialReq.Filter = new TestimonialRequestViewModel();
                _TestimonialReq.Filter.ProducerId = _Request.RequestParam.ProducerId;
                CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> _TestimonialNotAttachedToProfile = _RecordBL.GetTestimonialNotAttachedToProfile(_TestimonialReq, authenticationResponse.Result_value);

                // Success is tested with == 1 rather than the > 0 used for the token, so a
                // business-layer Result of 1 fills the lists while 0 or 2 both take the else
                // branch and pass that call's error on.
                if (_TestimonialNotAttachedToProfile.Result == 1)
                {
                    response.Result = 1;
                    // The combined view model is created only after the first lookup succeeds, and
                    // the attached-to-profile lookup that follows is skipped entirely when the
                    // first one fails.
                    response.Result_value = new GetTestimonialDetailsViewModel();
                    response.Result_value.TestimonialNotAttachedToProfile = new CommonPagingResultContainer<List<TestimonialViewModel>>();
                    // Only LatestCount and SearchResult are carried over from the business-layer
                    // container; no other property of it is copied into the response.
                    response.Result_value.TestimonialNotAttachedToProfile.LatestCount = _TestimonialNotAttachedToProfile.Result_value.LatestCount;
                    response.Result_value.TestimonialNotAttachedToProfile.SearchResult = _TestimonialNotAttachedToProfile.Result_value.SearchResult;

                    // The same _TestimonialReq is passed again, so this second lookup uses the
                    // identical producer filter and paging defaults as the first.
                    CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> _TestimonialAttachedToProfile = _RecordBL.GetTestimonialAttachedToProfile(_TestimonialReq, authenticationResponse.Result_value);
                    if (_TestimonialAttachedToProfile.Result == 1)
                    {
                        response.Result_value.TestimonialAttachedToProfile = new CommonPagingResultContainer<List<TestimonialViewModel>>();
                        response.Result_value.TestimonialAttachedToProfile.LatestCount = _TestimonialAttachedToProfile.Result_value.LatestCount;
                        response.Result_value.TestimonialAttachedToProfile.SearchResult = _TestimonialAttachedToProfile.Result_value.SearchResult;
                    }
                    else
                    {
                        // A failure here discards the whole result: Result becomes 0 and
                        // Result_value null even though the not-attached list was already filled,
                        // so callers get both lists or neither. Example: first call Result 1,
                        // second Result 0 gives Result 0, Result_value null and the second call's
                        // Error_value.
                        response.Result = 0;
                        response.Result_value = null;
                        response.Error_value = new CommonCustomError();
                        response.Error_value = _TestimonialAttachedToProfile.Error_value;
                    }
                }
                else
                {
                    // On this path Result_value is never assigned and the error reported is the
                    // one from the not-attached lookup.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError();
                    response.Error_value = _TestimonialNotAttachedToProfile.Error_value;
                }

                // This single return serves both the success path and the two lookup-failure
                // paths; only the token failure returns separately below.
                return response;
            }
            else
            {
                // Token failures get a new error object filled field by field with code and text,
                // whereas the lookup failures above assign the business layer's Error_value whole.
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get testimonial which is not attached with profile.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialNotAttachedToProfile(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request)
        {
            logger.Info("GetTestimonialNotAttachedToProfile");
            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            // Unlike GetTestimonialsDetail, this method forwards the caller's own paging request
            // unchanged, so the client chooses the page and the filter values.
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // The business-layer response is returned as is; the response object built above
                // is used only when the token is rejected.
                return  _RecordBL.GetTestimonialNotAttachedToProfile(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                // Result 0 plus the token check's error code and text is the shape every method in
                // this file returns on a rejected token.
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get testimonial attached to profile.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialAttachedToProfile(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request)
        {
            logger.Info("GetTestimonialAttachedToProfile");
            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // This is the lookup GetTestimonialsDetail makes second, but here it runs on its
                // own with the caller's paging request and does not depend on the not-attached
                // lookup succeeding.
                return _RecordBL.GetTestimonialAttachedToProfile(_Request.RequestParam,authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To attach testimonial to producer profile.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<int> AttachTestimonialToProfile(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request)
        {
            logger.Info("AttachTestimonialToProfile");
            CommonServiceResponse<int> response = new CommonServiceResponse<int>();
            // Nothing in the AddRemoveTestimonialFromProfileViewModel payload is checked in this
            // method; it reaches the business layer only after the token check passes.
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (authenticationResponse.Result > 0)
            {
                return  _RecordBL.AttachTestimonialToProfile(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To Delete testimonial
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<int> DeleteTestimonial(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request)
        {
            logger.Info("DeleteTestimonial");
            CommonServiceResponse<int> response = new CommonServiceResponse<int>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (authenticationResponse.Result > 0)
            {
                // Takes the same payload type as attach and detach; between the three methods only
                // the business-layer call chosen differs.
                return _RecordBL.DeleteTestimonial(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To detach testimonial to producer profile.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<int> DetachTestimonialToProfile(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request)
        {
            logger.Info("DetachTestimonialToProfile");
            CommonServiceResponse<int> response = new CommonServiceResponse<int>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // As with attach and delete, the token check runs first, so a rejected token
                // returns before _RecordBL sees the request.
                return _RecordBL.DetachTestimonialToProfile(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get latest producers testimonial list on home page under testimonial section.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetProducerTestimonialList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request)
        {
            logger.Info("GetProducerTestimonialList");
            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // The caller's paging request is used as sent, and the returned container's
                // LatestCount and SearchResult are whatever the business layer fills.
                return _RecordBL.GetProducerTestimonialList(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }



        #endregion

        #region My Music

        /// <summary>
        /// Produce API to get tracks and video.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<MyMusicDetailViewModel> GetMyMusicDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetMyMusicDetail");
            CommonServiceResponse<MyMusicDetailViewModel> response = new CommonServiceResponse<MyMusicDetailViewModel>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                    // A fixed request is built with PageIndex 1 and SharedId 0 and every other
                    // paging field at its default, so this method always fetches the first page;
                    // later pages come from GetMyMusicSoundCloudTrackList and
                    // GetMyMusicYouTubeList, which take the caller's paging request.
                    CommonPagingFilterRequest<MyMusicFilterViewModel> _request = new CommonPagingFilterRequest<MyMusicFilterViewModel>();
                    _request.PageIndex = 1;
                    _request.Filter = new MyMusicFilterViewModel();
                    _request.Filter.SharedId = 0;
                    // The SoundCloud list is fetched first, and the YouTube list only if this call
                    // returns Result 1.
                    CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> _MyMusicSoundCloud = _RecordBL.GetMyMusicSoundCloudTrackList(_request, authenticationResponse.Result_value);

                    if (_MyMusicSoundCloud.Result == 1)
                    {
                        response.Result = 1;
                        response.Result_value = new MyMusicDetailViewModel();
                        response.Result_value.MyMusicSoundCloud = new CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>();
                        response.Result_value.MyMusicSoundCloud.SearchResult = new List<MyMusicSoundCloudViewModel>();
                        // SearchResult ends up holding the business layer's own list instance
                        // rather than a copy, since List<T> is a reference type.
                        response.Result_value.MyMusicSoundCloud.SearchResult = _MyMusicSoundCloud.Result_value.SearchResult;
                        response.Result_value.MyMusicSoundCloud.LatestCount = _MyMusicSoundCloud.Result_value.LatestCount;

                        // The same _request object is reused so the video list is fetched with the
                        // identical page index and SharedId.
                        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> _MyMusicYouTube = _RecordBL.GetMyMusicYouTubeList(_request, authenticationResponse.Result_value);
                        if (_MyMusicYouTube.Result == 1)
                        {
                            response.Result_value.MyMusicVideo = new CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>();
                            response.Result_value.MyMusicVideo.SearchResult = new List<MyMusicYouTubeViewModel>();
                            response.Result_value.MyMusicVideo.SearchResult = _MyMusicYouTube.Result_value.SearchResult;
                            response.Result_value.MyMusicVideo.LatestCount = _MyMusicYouTube.Result_value.LatestCount;
                        }
                        else
                        {
                            // Unlike GetTestimonialsDetail, Result_value is not cleared here: the
                            // response carries Result 0 and the YouTube call's error, yet
                            // MyMusicSoundCloud stays filled and MyMusicVideo stays null, so
                            // callers must check Result before reading either list.
                            response.Result = 0;
                            response.Error_value = new CommonCustomError();
                            response.Error_value = _MyMusicYouTube.Error_value;
                        }
                    }
                    else
                    {
                        // When the SoundCloud lookup fails, Result_value is never created and the
                        // YouTube lookup is not attempted.
                        response.Result = 0;
                        response.Error_value = new CommonCustomError();
                        response.Error_value = _MyMusicSoundCloud.Error_value; ;
                    }
                return response;
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get soundcloudtracklist with paging.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetMyMusicSoundCloudTrackList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request)
        {
            logger.Info("GetMyMusicSoundCloudTrackList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // Page index and filter come from the caller here, so unlike GetMyMusicDetail the
                // SharedId passed on is whatever the client sent.
                return _RecordBL.GetMyMusicSoundCloudTrackList(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get youTubeList with paging.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetMyMusicYouTubeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request)
        {
            logger.Info("GetMyMusicYouTubeList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // Takes the same filter type as the SoundCloud list; the two differ only in the
                // business-layer method called and the item view model returned.
                return _RecordBL.GetMyMusicYouTubeList(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get shared media with me detail which includes soundcloud list and Youtube (video)list with paging.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<SharedMediaDetailViewModel> GetSharedMediaWithMeDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetSharedMediaWithMeDetail");
            CommonServiceResponse<SharedMediaDetailViewModel> response = new CommonServiceResponse<SharedMediaDetailViewModel>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                    // Built exactly as in GetMyMusicDetail (PageIndex 1, SharedId 0) but sent to
                    // the shared-with-me lookups, so this method returns only the first page of
                    // each shared list.
                    CommonPagingFilterRequest<MyMusicFilterViewModel> _request = new CommonPagingFilterRequest<MyMusicFilterViewModel>();
                    _request.PageIndex = 1;
                    _request.Filter = new MyMusicFilterViewModel();
                    _request.Filter.SharedId = 0;
                    CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> _TrackShared = _RecordBL.GetTrackSharedWithMeList(_request, authenticationResponse.Result_value);

                    // Order matters: videos are requested only after the track lookup returns
                    // Result 1.
                    if (_TrackShared.Result == 1)
                    {
                        response.Result = 1;
                        response.Result_value = new SharedMediaDetailViewModel();
                        response.Result_value.SoundCloudShared = new CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>();
                        response.Result_value.SoundCloudShared.SearchResult = new List<MyMusicSoundCloudViewModel>();
                        response.Result_value.SoundCloudShared.SearchResult = _TrackShared.Result_value.SearchResult;
                        response.Result_value.SoundCloudShared.LatestCount = _TrackShared.Result_value.LatestCount;

                        // The same _request is reused, so the video lookup gets the same
                        // first-page settings as the track lookup.
                        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> _VideoShared = _RecordBL.GetVideoSharedWithMeList(_request, authenticationResponse.Result_value);
                        if (_VideoShared.Result == 1)
                        {
                            response.Result_value.VideoShared = new CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>();
                            response.Result_value.VideoShared.SearchResult = new List<MyMusicYouTubeViewModel>();
                            response.Result_value.VideoShared.SearchResult = _VideoShared.Result_value.SearchResult;
                            response.Result_value.VideoShared.LatestCount = _VideoShared.Result_value.LatestCount;
                        }
                        else
                        {
                            // A video failure leaves SoundCloudShared filled and VideoShared null
                            // while Result is 0, the same partial shape GetMyMusicDetail returns.
                            response.Result = 0;
                            response.Error_value = new CommonCustomError();
                            response.Error_value = _VideoShared.Error_value;
                        }
                    }
                    else
                    {
                        // A failed track lookup leaves Result_value unset and skips the video
                        // lookup.
                        response.Result = 0;
                        response.Error_value = new CommonCustomError();
                        response.Error_value = _TrackShared.Error_value; ;
                    }

                return response;
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get tracklist shared with me with paging.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetTrackSharedWithMeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request)
        {
            logger.Info("GetTrackSharedWithMeList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (authenticationResponse.Result > 0)
            {
                // This is the lookup the detail method uses for its first list, but here it serves
                // any page the caller requests.
                return _RecordBL.GetTrackSharedWithMeList(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get video shared with me with paging.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetVideoSharedWithMeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request)
        {
            logger.Info("GetVideoSharedWithMeList");
            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // Paged counterpart of the video half of GetSharedMediaWithMeDetail; here it runs
                // whether or not the track lookup would succeed.
                return _RecordBL.GetVideoSharedWithMeList(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }
       
        /// <summary>
        /// To get member list which can be share media with.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> GetMemberListMediaSharedWith(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request)
        {
            logger.Info("GetMemberListMediaSharedWith");
            CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // The ShareMediaRequestViewModel reaches the business layer unchanged, and the
                // paged member container comes back as that layer built it.
                return _RecordBL.GetMemberListMediaSharedWith(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To share media  with member
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> ShareMediaWithMember(CommonServiceRequestWithToken<MultipleSharedMediaRequestViewModel> _Request)
        {
            logger.Info("ShareMediaWithMember");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result >0)
            {
                // Besides the payload and the token check's value, the business layer receives the
                // result of GetClientAddress(); since that argument sits inside this branch, it is
                // evaluated only after the token is accepted.
                return _RecordBL.ShareMediaWithMember(_Request.RequestParam,authenticationResponse.Result_value, GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }
    
        /// <summary>
        /// To delete member from media sharing.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteMemberFromSharing(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request)
        {
            logger.Info("DeleteMemberFromSharing");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // Uses the same ShareMediaRequestViewModel type as GetMemberListMediaSharedWith,
                // and unlike ShareMediaWithMember no client address is passed.
                return _RecordBL.DeleteMemberFromSharing(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get detail of sharemaster from sharing and sharing member.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<MyMusicShareMasterViewModel>> GetShareMasterDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetShareMasterDetail");
            CommonServiceResponse<List<MyMusicShareMasterViewModel>> response = new CommonServiceResponse<List<MyMusicShareMasterViewModel>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // No request parameter is forwarded: the business layer receives only the value
                // from the token check, so the result is determined by the token alone.
                return _RecordBL.GetShareMasterDetail(authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }

        /// <summary>
        /// To get youtubeId list
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<string>> GetActiveYoutubeIdMyMusic(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetActiveYoutubeIdMyMusic");
            CommonServiceResponse<List<string>> response = new CommonServiceResponse<List<string>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // The literal 2 is the only difference from GetActiveSoundcloudIdMyMusic, which
                // passes 1 to the same GetMyMusicMediaId; both methods rely on that call to
                // interpret the number.
                return _RecordBL.GetMyMusicMediaId(2,authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }
       
        /// <summary>
        /// To get sountcloudId list
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<string>> GetActiveSoundcloudIdMyMusic(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetActiveSoundcloudIdMyMusic");
            CommonServiceResponse<List<string>> response = new CommonServiceResponse<List<string>>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (authenticationResponse.Result > 0)
            {
                // Passes 1 where GetActiveYoutubeIdMyMusic passes 2, and like GetShareMasterDetail
                // forwards no request parameter, so the id list depends only on the token.
                return _RecordBL.GetMyMusicMediaId(1,authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }
        
        /// <summary>
        /// To get detail of audio shared with me page, this is for consultant to check media.
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<MyMusicSoundCloudViewModel> GetSharedAudioDetail(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request)
        {
            logger.Info("GetSharedAudioDetail");
            CommonServiceResponse<MyMusicSoundCloudViewModel> response = new CommonServiceResponse<MyMusicSoundCloudViewModel>();
            CommonServiceResponse<long> authenticationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (authenticationResponse.Result > 0)
            {
                // Returns a single MyMusicSoundCloudViewModel rather than a paged list, with the
                // item chosen by the business layer from the ShareMediaRequestViewModel it
                // receives.
                return _RecordBL.GetSharedAudioDetail(_Request.RequestParam, authenticationResponse.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError();
                response.Error_value.ErrorCode = authenticationResponse.Error_value.ErrorCode;
                response.Error_value.ErrorText = authenticationResponse.Error_value.ErrorText;
                return response;
            }
        }
        #endregion

        #endregion
       

    }
}
