/*
 * Declares the WCF web contract that CMService implements and that Program binds with
 * WebHttpBinding and WebHttpBehavior, so each route maps to one method. With the bare body style
 * the JSON body is the parameter object itself, not wrapped in a property named after it. Most
 * operations take CommonServiceRequestWithToken<T>; list operations nest
 * CommonPagingFilterRequest<T> inside it and answer CommonPagingResultContainer<List<...>>, all
 * inside CommonServiceResponse<T>. Sign-up, sign-in, password reset, some verification and album
 * lookups take their model without the token wrapper. Stream parameters receive the raw body,
 * which WCF does not deserialize.
 */
using System;
using PrivoRo.Models.Band;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;
using PrivoRo.Models.DeviceInfo;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.ForSale;
using PrivoRo.Models.Learn.Task;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Lute;
using PrivoRo.Models.ManageLocation;
using PrivoRo.Models.Media;
using PrivoRo.Models.Notification;
using PrivoRo.Models.Patronage;
using PrivoRo.Models.Play;
using PrivoRo.Models.QRCode;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Read;
using PrivoRo.Models.Record;
using PrivoRo.Models.Space;
using PrivoRo.Models.User;
using PrivoRo.Models.UserDetail;
using PrivoRo.Models;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel.Web;
using System.ServiceModel;

namespace PrivoRo.Services
{
    /// <summary>
    /// The service contract: every public operation of CMService, each a JSON POST at its own name.
    /// Upload operations take the raw multipart body as a Stream.
    /// </summary>
    [ServiceContract]
    public interface ICMService
    {
        /// <summary>
        /// Answers both testimonial lists at once in GetTestimonialDetailsViewModel. The next two
        /// operations page each list alone, with the same TestimonialRequestViewModel inside a
        /// paging filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTestimonialsDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<GetTestimonialDetailsViewModel> GetTestimonialsDetail(CommonServiceRequestWithToken<TestimonialRequestViewModel> _Request);

        /// <summary>
        /// Pages only the list that GetTestimonialDetailsViewModel.TestimonialNotAttachedToProfile
        /// holds; the paging filter wraps the producer and testimonial ids.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTestimonialNotAttachedToProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialNotAttachedToProfile(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request);

        /// <summary>
        /// Pages only the attached list, with the same request and answer shapes as the
        /// not-attached operation above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTestimonialAttachedToProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialAttachedToProfile(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request);

        /// <summary>
        /// Takes a producer id and a testimonial id and answers an int, as DeleteTestimonial and
        /// DetachTestimonialToProfile do with the same request type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AttachTestimonialToProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<int> AttachTestimonialToProfile(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request);

        /// <summary>
        /// Same AddRemoveTestimonialFromProfileViewModel request and int answer as
        /// AttachTestimonialToProfile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteTestimonial", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<int> DeleteTestimonial(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request);

        /// <summary>
        /// Third operation on AddRemoveTestimonialFromProfileViewModel, also answering an int
        /// rather than a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DetachTestimonialToProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<int> DetachTestimonialToProfile(CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> _Request);

        /// <summary>
        /// Pages TestimonialViewModel items with the same paged request as the attached and
        /// not-attached lists.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetProducerTestimonialList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetProducerTestimonialList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> _Request);

        /// <summary>
        /// Takes only a string payload and answers both my-music lists in MyMusicDetailViewModel;
        /// the next two operations page them one at a time.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyMusicDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyMusicDetailViewModel> GetMyMusicDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Pages the SoundCloud entries alone, filtered through MyMusicFilterViewModel.SharedId.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyMusicSoundCloudTrackList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetMyMusicSoundCloudTrackList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request);

        /// <summary>
        /// YouTube counterpart of the SoundCloud list above, with the same paged filter type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyMusicYouTubeList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetMyMusicYouTubeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request);

        /// <summary>
        /// Takes a string payload and answers SharedMediaDetailViewModel, whose two lists the next
        /// two operations page separately.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSharedMediaWithMeDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SharedMediaDetailViewModel> GetSharedMediaWithMeDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Pages shared SoundCloud entries, using the same MyMusicSoundCloudViewModel item as the
        /// my-music list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTrackSharedWithMeList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetTrackSharedWithMeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request);

        /// <summary>
        /// Pages shared YouTube entries; its request shape matches GetTrackSharedWithMeList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVideoSharedWithMeList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetVideoSharedWithMeList(CommonServiceRequestWithToken<CommonPagingFilterRequest<MyMusicFilterViewModel>> _Request);

        /// <summary>
        /// Takes an unpaged ShareMediaRequestViewModel yet answers a paging container of
        /// SharedMediaMemberViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMemberListMediaSharedWith", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> GetMemberListMediaSharedWith(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request);

        /// <summary>
        /// Takes one media id with a list of member ids in ShareWithId, so several members go in
        /// one call, and answers a single bool for all of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ShareMediaWithMember", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ShareMediaWithMember(CommonServiceRequestWithToken<MultipleSharedMediaRequestViewModel> _Request);

        /// <summary>
        /// Takes a single ShareWithId, unlike the list that ShareMediaWithMember takes, and answers
        /// a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteMemberFromSharing", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteMemberFromSharing(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request);

        /// <summary>
        /// Takes a string payload and answers an unpaged list of bands, each carrying its member
        /// list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetShareMasterDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<MyMusicShareMasterViewModel>> GetShareMasterDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Answers plain strings, not view models; MyMusicYouTubeViewModel.YouTubeVideoId is a
        /// string too.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetActiveYoutubeIdMyMusic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<string>> GetActiveYoutubeIdMyMusic(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// SoundCloud counterpart of the operation above, also answering a list of strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetActiveSoundcloudIdMyMusic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<string>> GetActiveSoundcloudIdMyMusic(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Takes a ShareMediaRequestViewModel and answers one MyMusicSoundCloudViewModel rather
        /// than a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSharedAudioDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyMusicSoundCloudViewModel> GetSharedAudioDetail(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request);

        /// <summary>
        /// Video counterpart of GetSharedAudioDetail, answering one MyMusicYouTubeViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSharedVideoDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyMusicYouTubeViewModel> GetSharedVideoDetail(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request);

        /// <summary>
        /// Takes a string payload and answers ListServiceProducerViewModel, the producer shape with
        /// track and video lists, not AdvancedProducerViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetProducerProfileDetail_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ListServiceProducerViewModel> GetProducerProfileDetail_RedeemBeat(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Answers a single TestimonialViewModel from the same request type that
        /// GetTestimonialsDetail takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTestimonialDetail_Notification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<TestimonialViewModel> GetTestimonialDetail_Notification(CommonServiceRequestWithToken<TestimonialRequestViewModel> _Request);

        /// <summary>
        /// Takes AlbumRequestViewModel directly, with no token wrapper, so the contract carries no
        /// token for this call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAlbumDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AlbumViewModel> GetAlbumDetail(AlbumRequestViewModel _Request);

        /// <summary>
        /// Same tokenless request and AlbumViewModel answer as GetAlbumDetail; the request also
        /// holds a HashKey.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAlbumDetailByHashKey", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AlbumViewModel> GetAlbumDetailByHashKey(AlbumRequestViewModel _Request);

        /// <summary>
        /// Takes a string payload and answers an unpaged list of albums.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAlbumList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<AlbumViewModel>> GetAlbumList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Same request and answer shapes as GetAlbumList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrivateAlbumList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<AlbumViewModel>> GetPrivateAlbumList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Answers the whole AlbumViewModel, whereas the other add-to-favorites operations answer a
        /// long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddAlbumToFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AlbumViewModel> AddAlbumToFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a bool, as the other remove-from-favorites operations do.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveAlbumFromFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveAlbumFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes only a card UID and answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveSongCardUID", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> SaveSongCardUID(CommonServiceRequestWithToken<NFCCardVeiwModel> _Request);

        /// <summary>
        /// Takes the same NFCCardVeiwModel as SaveSongCardUID and answers an unpaged album list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAlbumList_ToWriteNFC", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<AlbumViewModel>> GetAlbumList_ToWriteNFC(CommonServiceRequestWithToken<NFCCardVeiwModel> _Request);

        /// <summary>
        /// Takes card UID, int album id and hash key together and answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SaveNFCAlbumLinkDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> SaveNFCAlbumLinkDetail(CommonServiceRequestWithToken<NFCAlbumLinkViewModel> _Request);

        /// <summary>
        /// Takes a ModuleIdRequestModel and answers an unpaged list of ArtistProfileViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PatronageMyBandList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<ArtistProfileViewModel>> PatronageMyBandList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes MakePublishUnPublishRequest, the request type that the other publish toggles here
        /// share, and answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PublishUnPublishPatronageBand", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> PublishUnPublishPatronageBand(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Takes the same MakePublishUnPublishRequest as the publish toggle rather than a
        /// ModuleIdRequestModel, and answers an int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeletePatronageBandProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<int> DeletePatronageBandProfile(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// A Stream parameter, so WCF hands the method the raw request body and the JSON request
        /// format does not apply; the method parses the upload itself and answers an
        /// ArtistProfileViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateArtistProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ArtistProfileViewModel> CreateArtistProfile(Stream _Request);

        /// <summary>
        /// A JSON request wrapping ArtistProfileFeatureSettings; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ArtistProfileFeaturesSettings", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ArtistProfileFeaturesSettings(CommonServiceRequestWithToken<ArtistProfileFeatureSettings> _Request);

        /// <summary>
        /// Another raw Stream upload, answering an ArtistProfileViewModel like CreateArtistProfile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ArtistProfileMediaUpdate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ArtistProfileViewModel> ArtistProfileMediaUpdate(Stream _Request);

        /// <summary>
        /// The payload is a bare long, not the ModuleIdRequestModel that GetArtistProfile below
        /// takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArtistProfileDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ArtistProfileViewModel> GetArtistProfileDetail(CommonServiceRequestWithToken<long> _Request);

        /// <summary>
        /// Same answer type as GetArtistProfileDetail, but keyed by a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArtistProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ArtistProfileViewModel> GetArtistProfile(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages artist profiles through a paging filter around a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindArtistList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetFindArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetFindArtistList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyArtistList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetMyArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Takes one DonationPlanViewModel and answers a whole list of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateEditDonationDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<DonationPlanViewModel>> CreateEditDonationDetail(CommonServiceRequestWithToken<DonationPlanViewModel> _Request);

        /// <summary>
        /// Also answers the donation plan list, keyed by a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteDonationPlanDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<DonationPlanViewModel>> DeleteDonationPlanDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// The full namespace names the same ArtistProfileViewModel that the unqualified uses in
        /// this contract resolve to.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ArtistFollowUnFollow", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ArtistFollowUnFollow(CommonServiceRequestWithToken<ArtistFollowUnFollowViewModel> _Request);

        /// <summary>
        /// Takes an ArtistMessageWindowViewModel and answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateMessageWindow", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> CreateMessageWindow(CommonServiceRequestWithToken<ArtistMessageWindowViewModel> _Request);

        /// <summary>
        /// Pages AdvancedTopicViewModel items, the type the feed and topic lists also page.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserMessageWindowList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserMessageWindowList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Pages PatronViewModel items through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPatronList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> GetPatronList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// The paging filter wraps a plain long instead of a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRecentArtistList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<PrivoRo.Models.Patronage.ArtistProfileViewModel>>> GetRecentArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<long>> _Request);

        /// <summary>
        /// Answers a string, not an id or a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddDonationSubscription", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<string> AddDonationSubscription(CommonServiceRequestWithToken<BookArtistDonationViewModel> _Request);

        /// <summary>
        /// Raw Stream upload answering LastVisitViewModel, the type that GetFeedDetail also
        /// answers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateEditFeed", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<LastVisitViewModel> CreateEditFeed(Stream _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteFeed", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteFeed(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages AdvancedTopicViewModel items through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArtistFeedList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetArtistFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetArtistFeedList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSearchFeedList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFeedList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Answers one LastVisitViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFeedDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<LastVisitViewModel> GetFeedDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes ArtistBandMemberViewModel, shared with ResponseToBandMemberRequest, and answers
        /// the artist profile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SendBandMemberConnectRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> SendBandMemberConnectRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request);

        /// <summary>
        /// Same request and answer types as SendBandMemberConnectRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ResponseToBandMemberRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<PrivoRo.Models.Patronage.ArtistProfileViewModel> ResponseToBandMemberRequest(CommonServiceRequestWithToken<ArtistBandMemberViewModel> _Request);

        /// <summary>
        /// The payload is a bare int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "BuildingDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<BuildingViewModel> BuildingDetail(CommonServiceRequestWithToken<int> _Request);

        /// <summary>
        /// Bare int payload; answers an unpaged list of RoomViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "BuildingRoomList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<RoomViewModel>> BuildingRoomList(CommonServiceRequestWithToken<int> _Request);

        /// <summary>
        /// Answers the same unpaged RoomViewModel list as BuildingRoomList, but from a
        /// RoomFilterRequestViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "FilterRooms", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<RoomViewModel>> FilterRooms(CommonServiceRequestWithToken<RoomFilterRequestViewModel> _Request);

        /// <summary>
        /// Takes a BookingViewModel and answers a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddBooking", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<string> AddBooking(CommonServiceRequestWithToken<BookingViewModel> _Request);

        /// <summary>
        /// Bare int payload; answers an unpaged list of MyRoomViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MyBookingList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<MyRoomViewModel>> MyBookingList(CommonServiceRequestWithToken<int> _Request);

        /// <summary>
        /// Answers an int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "JoinWaitingList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<int> JoinWaitingList(CommonServiceRequestWithToken<JoinBandBoxWaitingListRequestViewModel> _Request);

        /// <summary>
        /// Pages MySpaceInvoiceViewModel items through a BandBoxInvoiceListRequestViewModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandBoxInvoiceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>> GetBandBoxInvoiceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandBoxInvoiceListRequestViewModel>> _Request);

        /// <summary>
        /// Pages BeatsPassbookViewModel, the item type of GetBeatPassbookDetail, through a
        /// LutePassbookRequestViewModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPatronageLutePassbookDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetPatronageLutePassbookDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<LutePassbookRequestViewModel>> _Request);

        /// <summary>
        /// Bare int payload; answers a list of LuteWalletViewModel, not a single value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLuteWalletTotal", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<LuteWalletViewModel>> GetLuteWalletTotal(CommonServiceRequestWithToken<int> _Request);

        /// <summary>
        /// Same filter type as the lute passbook, but pages LuteTransactionsViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLuteWalletTransactionsList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<LuteTransactionsViewModel>>> GetLuteWalletTransactionsList(CommonServiceRequestWithToken<CommonPagingFilterRequest<LutePassbookRequestViewModel>> _Request);

        /// <summary>
        /// Takes a BuyLuteViewModel and answers a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "BuyLute", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<string> BuyLute(CommonServiceRequestWithToken<BuyLuteViewModel> _Request);

        /// <summary>
        /// Takes a SellLuteInquiryViewModel and answers a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SellLuteInquiry", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<string> SellLuteInquiry(CommonServiceRequestWithToken<SellLuteInquiryViewModel> _Request);

        /// <summary>
        /// Pages BandBasicDetailViewModel items through a BandFilterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandThumbnailViewList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetBandThumbnailViewList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request);

        /// <summary>
        /// Same request and answer types as GetBandThumbnailViewList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SearchBandThumbnailViewList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchBandThumbnailViewList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request);

        /// <summary>
        /// Answers the full BandDetailViewModel rather than the basic type the thumbnail lists
        /// page.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<BandDetailViewModel> GetBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages MediaViewModel images through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandImagesList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetBandImagesList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Answers a long, like the other add-to-favorites operations except the album one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddBandToFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddBandToFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveBandFromFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveBandFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes a string payload and answers MyBandDetailViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyBandDetailViewModel> GetMyBandDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// The paging filter wraps a string; pages full BandDetailViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserBandList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Answers a long; UpdateBandDetail takes the same BandDetailViewModel and answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddBandDetail(CommonServiceRequestWithToken<BandDetailViewModel> _Request);

        /// <summary>
        /// Raw Stream upload answering a MediaViewModel, like the other image uploads.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateUserBandProfilePic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UpdateUserBandProfilePic(Stream _Request);

        /// <summary>
        /// Same BandDetailViewModel that AddBandDetail takes; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateBandDetail(CommonServiceRequestWithToken<BandDetailViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeBandPublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakeBandPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Same request and answer types as GetBandImagesList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserBandImagesList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetUserBandImagesList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Raw Stream upload answering a MediaViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddBandImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> AddBandImage(Stream _Request);

        /// <summary>
        /// Takes one ModuleIdRequestModel, while the space, performance and equipment image deletes
        /// take a list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteBandImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteBandImage(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same request and answer types as GetUserBandList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserBandMemberList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandMemberList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveFromBandMemberList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveFromBandMemberList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// The request body is SocialMediaIntegrationViewModel, which declares no members.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddSocialMediaIntegrationDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> AddSocialMediaIntegrationDetail(CommonServiceRequestWithToken<SocialMediaIntegrationViewModel> _Request);

        /// <summary>
        /// Takes a whole list of SoundCloudTrackViewModel in one request and answers a single bool
        /// for it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddSounCloudTrackList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> AddSounCloudTrackList(CommonServiceRequestWithToken<List<SoundCloudTrackViewModel>> _Request);

        /// <summary>
        /// Takes a list of UpdateSoundCloudTrackViewModel, a separate type from the one the add
        /// operation takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateSoundCloudTrackList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateSoundCloudTrackList(CommonServiceRequestWithToken<List<UpdateSoundCloudTrackViewModel>> _Request);

        /// <summary>
        /// Pages SoundCloudTrackViewModel items through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetModuleSoundCloudTrackList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetModuleSoundCloudTrackList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// YouTube counterpart of AddSounCloudTrackList, with one bool for the whole list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddYouTubeVideoList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> AddYouTubeVideoList(CommonServiceRequestWithToken<List<YouTubeVideoViewModel>> _Request);

        /// <summary>
        /// Takes a list of UpdateYouTubeVideoViewModel, separate from the add type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateYouTubeVideoList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateYouTubeVideoList(CommonServiceRequestWithToken<List<UpdateYouTubeVideoViewModel>> _Request);

        /// <summary>
        /// Pages YouTubeVideoViewModel items through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetModuleYouTubeVideoList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetModuleYouTubeVideoList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Takes a RatingViewModel and answers RatingResultViewModel, holding a rating id and a
        /// float average.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddModuleRating", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<RatingResultViewModel> AddModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request);

        /// <summary>
        /// Same request and answer types as AddModuleRating.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateModuleRating", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<RatingResultViewModel> UpdateModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request);

        /// <summary>
        /// Boolean is System.Boolean, the same type as bool in the other answers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteModuleRating", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Boolean> DeleteModuleRating(CommonServiceRequestWithToken<RatingViewModel> _Request);

        /// <summary>
        /// Pages AdvancedRatingViewModel items, which add author name and pictures to a rating.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetModuleRatingList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> GetModuleRatingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// String is System.String, so this is the same string paging filter as elsewhere; pages
        /// ReadDetailViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArticleList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request);

        /// <summary>
        /// Answers one ReadDetailViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArticleDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ReadDetailViewModel> GetArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same request and answer types as GetArticleList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetArticleListBySearch", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleListBySearch(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request);

        /// <summary>
        /// Same request and answer types as GetArticleDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitArticleDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ReadDetailViewModel> GetLastVisitArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same string paging filter and article items as GetArticleList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserArticleList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request);

        /// <summary>
        /// Takes a ReadDetailViewModel and answers a ModuleIdRequestModel rather than a bare long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddNewArticle", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ModuleIdRequestModel> AddNewArticle(CommonServiceRequestWithToken<ReadDetailViewModel> _Request);

        /// <summary>
        /// Raw Stream upload answering a MediaViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateArticleImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UpdateArticleImage(Stream _Request);

        /// <summary>
        /// JSON counterpart of UpdateArticleImage: an UploadMediaRequest instead of a raw Stream,
        /// with the same MediaViewModel answer.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateArticleImageFromWebsite", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UpdateArticleImageFromWebsite(CommonServiceRequestWithToken<UploadMediaRequest> _Request);

        /// <summary>
        /// Answers one ReadDetailViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetManageArticleDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ReadDetailViewModel> GetManageArticleDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes the same ReadDetailViewModel that AddNewArticle takes; answers a Boolean.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateArticleDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Boolean> UpdateArticleDetail(CommonServiceRequestWithToken<ReadDetailViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a Boolean.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteArticle", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Boolean> DeleteArticle(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeArticlePublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Boolean> MakeArticlePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// String paging filter over ReadDetailViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserFavoriteArticleList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserFavoriteArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserFavoriteArticleList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSearchFavoriteArticleList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetSearchFavoriteArticleList(CommonServiceRequestWithToken<CommonPagingFilterRequest<String>> _Request);

        /// <summary>
        /// Int64 is System.Int64, the same as long, matching the other add-to-favorites answers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddArticleInFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Int64> AddArticleInFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a Boolean.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveArticleFromFavoriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Boolean> RemoveArticleFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers one AdvancedSpaceViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitSpaceDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedSpaceViewModel> GetLastVisitSpaceDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages spaces through a SpaceFilterViewModel holding rent, capacity, rating, sort and
        /// location fields.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindSpaceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SpaceFilterViewModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetFindSpaceList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindSpaceListByFilter", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceListByFilter(CommonServiceRequestWithToken<CommonPagingFilterRequest<SpaceFilterViewModel>> _Request);

        /// <summary>
        /// Answers an Int64, the same type as long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddSpaceToFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<Int64> AddSpaceToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveSpaceFromFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveSpaceFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// String paging filter over AdvancedSpaceViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserSpaceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Takes SpaceViewModel, which carries ids, not the nested AdvancedSpaceViewModel; answers
        /// a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddSpace", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddSpace(CommonServiceRequestWithToken<SpaceViewModel> _Request);

        /// <summary>
        /// Same SpaceViewModel as AddSpace; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateSpace", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateSpace(CommonServiceRequestWithToken<SpaceViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteSpace", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteSpace(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeSpacePublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakeSpacePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// The Stream parameter is named ImageContent; the raw body reaches the method unparsed.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UploadSpaceImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UploadSpaceImage(Stream ImageContent);

        /// <summary>
        /// Takes a list of ModuleIdRequestModel, so several images go in one call, and one bool
        /// answers for the whole list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteSpaceImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteSpaceImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// String paging filter over AdvancedSpaceViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFavouriteSpaceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFavouriteSpaceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Takes CreateSpaceScheduleMeetingViewModel and answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ScheduleMeetingForSpace", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> ScheduleMeetingForSpace(CommonServiceRequestWithToken<CreateSpaceScheduleMeetingViewModel> _Request);

        /// <summary>
        /// Answers plain ints, not a meeting model.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSuggestedDateTimeForMeeting", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<int>> GetSuggestedDateTimeForMeeting(CommonServiceRequestWithToken<ScheduleMeetingRequestViewModel> _Request);

        /// <summary>
        /// Same ScheduleMeetingRequestViewModel as the operation above, also answering plain ints.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAvailableTimeForSelectedDate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<int>> GetAvailableTimeForSelectedDate(CommonServiceRequestWithToken<ScheduleMeetingRequestViewModel> _Request);

        /// <summary>
        /// Answers AdvancedSpaceViewModel, whose MeetingScheduled field can hold a meeting.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSpaceDetailNotificationWithMeetingId", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedSpaceViewModel> GetSpaceDetailNotificationWithMeetingId(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// The paging filter wraps PromoteSongVideoRequestViewModel; same item type as
        /// GetModuleSoundCloudTrackList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllSoundCloudTrackList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetAllSoundCloudTrackList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PromoteSongVideoRequestViewModel>> _Request);

        /// <summary>
        /// Video counterpart of the operation above, paging YouTubeVideoViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllTubeVideoList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetAllTubeVideoList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PromoteSongVideoRequestViewModel>> _Request);

        /// <summary>
        /// Pages basic band items, where GetUserBandList pages full BandDetailViewModel ones.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserBandList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserBandList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// String paging filter, where GetUserEquipmentList uses an EquipmentFilterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserEquipmentList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserSpaceList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserSpaceList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserArticleList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserArticleList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Int paging filter, while GetUserLessonList takes a string one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserLessonList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserTopicList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserTopicList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Answers a float.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RedeemBeats", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<float> RedeemBeats(CommonServiceRequestWithToken<RedeemBeatRequestModel> _Request);

        /// <summary>
        /// Answers UserBasicInfoViewModel; GetUserInfoForBeatsExchangeByCode takes the same request
        /// and answers the larger UserViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserInfoForBeatsExchange", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserBasicInfoViewModel> GetUserInfoForBeatsExchange(CommonServiceRequestWithToken<BeatsExchangeUserDetailViewModel> _Request);

        /// <summary>
        /// Raw Stream upload answering a long; UpdateTeacherProfile answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateTeacherProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> CreateTeacherProfile(Stream _Request);

        /// <summary>
        /// Raw Stream upload answering a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateTeacherProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateTeacherProfile(Stream _Request);

        /// <summary>
        /// Raw Stream upload answering a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddLesson", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddLesson(Stream _Request);

        /// <summary>
        /// JSON SeriesViewModel request; answers a bool rather than an id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddSeries", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> AddSeries(CommonServiceRequestWithToken<SeriesViewModel> _Request);

        /// <summary>
        /// Takes a TaskReplyViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SubmitTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> SubmitTask(CommonServiceRequestWithToken<TaskReplyViewModel> _Request);

        /// <summary>
        /// Takes SeriesRequestViewModel and answers SeriesRequestStatusViewModel, as the five
        /// series request operations after it do.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StudentJoiningRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> StudentJoiningRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as StudentJoiningRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StudentApproveRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> StudentApproveRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as StudentJoiningRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StudentRejectRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> StudentRejectRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as StudentJoiningRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StudentDroppedByTeacherRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> StudentDroppedByTeacherRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as StudentJoiningRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SeriesDroppedByStudentRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> SeriesDroppedByStudentRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as StudentJoiningRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveStudentSeriesRequest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesRequestStatusViewModel> RemoveStudentSeriesRequest(CommonServiceRequestWithToken<SeriesRequestViewModel> _Request);

        /// <summary>
        /// Unpaged UserLessonDetailViewModel request; the next two operations page lessons with the
        /// same type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserProfileLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserProfileLessonViewModel> GetUserProfileLessonList(CommonServiceRequestWithToken<UserLessonDetailViewModel> _Request);

        /// <summary>
        /// Pages AdvancedLessonViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserTeachingLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserTeachingLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<UserLessonDetailViewModel>> _Request);

        /// <summary>
        /// Pages MyLessonViewModel items, not the AdvancedLessonViewModel of the teaching list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserLearningLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetUserLearningLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<UserLessonDetailViewModel>> _Request);

        /// <summary>
        /// Answers one TaskViewModel from a TaskFilterViewModel, the filter GetListedTaskList and
        /// GetMyTaskList page with.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTaskDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<TaskViewModel> GetTaskDetail(CommonServiceRequestWithToken<TaskFilterViewModel> _Request);

        /// <summary>
        /// An unpaged request answered with the same SeriesStudentResponseViewModel that
        /// GetSeriesStudentList answers to a paged one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSeriesStudentsWithRequestStatus", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesStudentResponseViewModel> GetSeriesStudentsWithRequestStatus(CommonServiceRequestWithToken<SeriesStudentsRequestViewModel> _Request);

        /// <summary>
        /// Takes a PromoteLessonNotificationViewModel; answers PromoteLessonResponseViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPromoteLessonDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<PromoteLessonResponseViewModel> GetPromoteLessonDetail(CommonServiceRequestWithToken<PromoteLessonNotificationViewModel> _Request);

        /// <summary>
        /// Same request type as GetPromoteLessonDetail; answers a MyLessonViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSeriesRequestStatusDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyLessonViewModel> GetSeriesRequestStatusDetail(CommonServiceRequestWithToken<PromoteLessonNotificationViewModel> _Request);

        /// <summary>
        /// Takes a CalendarRequestViewModel; answers MyCalendarDataViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCalendarData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyCalendarDataViewModel> GetCalendarData(CommonServiceRequestWithToken<CalendarRequestViewModel> _Request);

        /// <summary>
        /// Paged form of the CalendarRequestViewModel request, paging EventViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyEventList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> GetMyEventList(CommonServiceRequestWithToken<CommonPagingFilterRequest<CalendarRequestViewModel>> _Request);

        /// <summary>
        /// Takes DeclinedMessageViewModel and answers the event member list, as CancelEvent does.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeclineEvent", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<EventMemberViewModel>> DeclineEvent(CommonServiceRequestWithToken<DeclinedMessageViewModel> _Request);

        /// <summary>
        /// Same request and answer types as DeclineEvent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CancelEvent", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<EventMemberViewModel>> CancelEvent(CommonServiceRequestWithToken<DeclinedMessageViewModel> _Request);

        /// <summary>
        /// Takes a BlockDataViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ReportData", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ReportData(CommonServiceRequestWithToken<BlockDataViewModel> _Request);

        /// <summary>
        /// Answers LastVisitViewModel, the type that GetFeedDetail answers too.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitTopicDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<LastVisitViewModel> GetLastVisitTopicDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same request and answer types as GetLastVisitTopicDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTopicDetailForNotification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<LastVisitViewModel> GetTopicDetailForNotification(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Int paging filter over AdvancedTopicViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindTopicList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetFindTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// String paging filter, where GetFindTopicList takes an int one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSearchFindTopicList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFindTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Pages TopicCommentViewModel items through a TopicCommentsRequestViewModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTopicCommentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetTopicCommentList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTopicCommentListForNotification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentListForNotification(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetTopicCommentList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTopicLatestCommentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicLatestCommentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>> _Request);

        /// <summary>
        /// String paging filter over AdvancedTopicViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserTopicList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Raw Stream upload answering a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateTopic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> CreateTopic(Stream _Request);

        /// <summary>
        /// Raw Stream upload answering a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateTopic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateTopic(Stream _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteTopic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteTopic(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeTopicPublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakeTopicPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Raw Stream upload answering the TopicCommentViewModel type that the comment lists page.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateComment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<TopicCommentViewModel> CreateComment(Stream _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteComment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteComment(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Int paging filter over AdvancedTopicViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyThreadList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetMyThreadList(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// String paging filter, where GetMyThreadList takes an int one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSearchMyThreadList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchMyThreadList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Answers a long, not a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeTopicLikeUnlike", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> MakeTopicLikeUnlike(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers one AdvancedPerformanceViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitPerformance", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedPerformanceViewModel> GetLastVisitPerformance(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages AdvancedPerformanceViewModel items, with PlayRequestViewModel inside the paging
        /// filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindPerformanceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetFindPerformanceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request);

        /// <summary>
        /// Takes PerformanceInterestViewModel, shared with RemoveUserInterest; answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddUserInterest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddUserInterest(CommonServiceRequestWithToken<PerformanceInterestViewModel> _Request);

        /// <summary>
        /// Same request as AddUserInterest; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveUserInterest", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveUserInterest(CommonServiceRequestWithToken<PerformanceInterestViewModel> _Request);

        /// <summary>
        /// Takes PlayRequestViewModel without a paging filter yet answers a paging container.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLineUpList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetLineUpList(CommonServiceRequestWithToken<PlayRequestViewModel> _Request);

        /// <summary>
        /// Same paged request as GetFindPerformanceList; answers ListPerformanceDetailViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetListPerformanceDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ListPerformanceDetailViewModel> GetListPerformanceDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetFindPerformanceList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserPerformanceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> _Request);

        /// <summary>
        /// Takes PerformanceViewModel; answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddPerformance", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddPerformance(CommonServiceRequestWithToken<PerformanceViewModel> _Request);

        /// <summary>
        /// Same PerformanceViewModel as AddPerformance; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdatePerformance", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdatePerformance(CommonServiceRequestWithToken<PerformanceViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeletePerformance", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeletePerformance(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakePerformancePublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakePerformancePublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// The Stream parameter is named ImageContent; answers a MediaViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UploadPerformanceImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UploadPerformanceImage(Stream ImageContent);

        /// <summary>
        /// Takes a list of ModuleIdRequestModel, with one bool for the whole list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeletePerformanceImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeletePerformanceImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Takes a string payload; answers MyPerformanceDetailViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyPerformanceDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyPerformanceDetailViewModel> GetMyPerformanceDetails(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// The full name denotes the same PlayRequestViewModel, sent unpaged as in GetLineUpList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyPerformanceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetMyPerformanceList(CommonServiceRequestWithToken<PrivoRo.Models.Play.PlayRequestViewModel> _Request);

        /// <summary>
        /// Same unpaged request and paged answer as GetMyPerformanceList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSerachMyPerformanceList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetSerachMyPerformanceList(CommonServiceRequestWithToken<PrivoRo.Models.Play.PlayRequestViewModel> _Request);

        /// <summary>
        /// Same request and answer types as GetUserPerformanceList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserPerformanceList_RedeemBeat", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PrivoRo.Models.Play.PlayRequestViewModel>> _Request);

        /// <summary>
        /// Answers one AdvancedPerformanceViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPerformanceDetailForNotification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedPerformanceViewModel> GetPerformanceDetailForNotification(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers one AdvancedProducerViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitProducerDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedProducerViewModel> GetLastVisitProducerDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages AdvancedProducerViewModel items through a ProducerFilterViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindProducerList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFindProducerList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ProducerFilterViewModel>> _Request);

        /// <summary>
        /// Takes a string payload; answers ListServiceDetailViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetListServiceDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ListServiceDetailViewModel> GetListServiceDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// System.IO.Stream is the same Stream type as elsewhere here: the raw body is passed
        /// through, and the method answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateProducerProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> CreateProducerProfile(System.IO.Stream _Request);

        /// <summary>
        /// Raw Stream upload answering a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateProducerProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateProducerProfile(System.IO.Stream _Request);

        /// <summary>
        /// Answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddProducerToFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddProducerToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveProducerFromFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveProducerFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same request and answer types as GetFindProducerList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFavoriteProducerList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFavoriteProducerList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ProducerFilterViewModel>> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteProducerService", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteProducerService(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes a ProducerServicesViewModel; answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateProducerService", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> CreateProducerService(CommonServiceRequestWithToken<ProducerServicesViewModel> _Request);

        /// <summary>
        /// Same ProducerServicesViewModel as CreateProducerService; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateProducerService", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateProducerService(CommonServiceRequestWithToken<ProducerServicesViewModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateProducerServicePublishInfo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateProducerServicePublishInfo(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Takes a TestimonialViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CreateTestimonial", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> CreateTestimonial(CommonServiceRequestWithToken<TestimonialViewModel> _Request);

        /// <summary>
        /// Takes UserBasicInfoViewModel without a token wrapper; answers a token and expiry in
        /// SignUpSignInResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserSignUp", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SignUpSignInResult> UserSignUp(UserBasicInfoViewModel _Request);

        /// <summary>
        /// Takes VerificationViewModel without a token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SignupVerification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> SignupVerification(VerificationViewModel _Request);

        /// <summary>
        /// Takes the same tokenless UserBasicInfoViewModel as sign-up; answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ResendSignupVerificationToken", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> ResendSignupVerificationToken(UserBasicInfoViewModel _Request);

        /// <summary>
        /// Same tokenless request and SignUpSignInResult answer as UserSignUp.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserSignIn", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SignUpSignInResult> UserSignIn(UserBasicInfoViewModel _Request);

        /// <summary>
        /// Takes only a string payload inside the token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "LogOutUser", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> LogOutUser(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Takes UserVerificationViewModel without a token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VerifyUserName", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> VerifyUserName(UserVerificationViewModel _Request);

        /// <summary>
        /// Takes ResetPasswordViewModel without a token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VerifyResetPasswordToken", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> VerifyResetPasswordToken(ResetPasswordViewModel _Request);

        /// <summary>
        /// Same tokenless ResetPasswordViewModel as VerifyResetPasswordToken; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ResetPassword", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ResetPassword(ResetPasswordViewModel _Request);

        /// <summary>
        /// Same ResetPasswordViewModel as ResetPassword, but wrapped with a token, and answers a
        /// SignUpSignInResult rather than a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ChangePassword", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SignUpSignInResult> ChangePassword(CommonServiceRequestWithToken<ResetPasswordViewModel> _Request);

        /// <summary>
        /// Takes a string payload; answers the full UserViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserProfileDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserViewModel> GetUserProfileDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Same UserViewModel answer as GetUserProfileDetail, from a DeviceInfoViewModel that
        /// UpdateDeviceInfo also takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserProfileDetailWithDeviceInfo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserViewModel> GetUserProfileDetailWithDeviceInfo(CommonServiceRequestWithToken<DeviceInfoViewModel> _Request);

        /// <summary>
        /// Raw Stream upload answering a MediaViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateUserProfilePic", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UpdateUserProfilePic(Stream _Request);

        /// <summary>
        /// Takes UserBasicInfoViewModel inside the token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateUserProfileDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateUserProfileDetail(CommonServiceRequestWithToken<UserBasicInfoViewModel> _Request);

        /// <summary>
        /// Answers a UserViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOtherUserProfile", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserViewModel> GetOtherUserProfile(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes DeviceInfoViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateDeviceInfo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateDeviceInfo(CommonServiceRequestWithToken<DeviceInfoViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEmailId", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteEmailId(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes UserEmailIdViewModel; answers a long, the type of EmailAddressID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddEmailId", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddEmailId(CommonServiceRequestWithToken<UserEmailIdViewModel> _Request);

        /// <summary>
        /// Takes VerificationViewModel without a token wrapper; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VerifyEmailVerificationCode", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> VerifyEmailVerificationCode(VerificationViewModel _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeletePhoneNumber", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeletePhoneNumber(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes UserPhoneViewModel; answers a long, the type of PhoneID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddPhoneNumber", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddPhoneNumber(CommonServiceRequestWithToken<UserPhoneViewModel> _Request);

        /// <summary>
        /// Takes the same VerificationViewModel as the email check, but inside the token wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "VerifyPhoneNumber", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> VerifyPhoneNumber(CommonServiceRequestWithToken<VerificationViewModel> _Request);

        /// <summary>
        /// Takes SetContactPrimaryViewModel, shared with the delete and resend contact operations;
        /// answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SetPrimaryContactDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> SetPrimaryContactDetail(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request);

        /// <summary>
        /// Same request and answer types as SetPrimaryContactDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteContactsDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteContactsDetail(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request);

        /// <summary>
        /// Same request and answer types as SetPrimaryContactDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ResendContactVerification", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ResendContactVerification(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request);

        /// <summary>
        /// Takes a string payload; answers an unpaged list of RegionViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRegionList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<RegionViewModel>> GetRegionList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Takes FilterViewModel, shared with the state and city lists; answers an unpaged list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCountryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<CountryViewModel>> GetCountryList(CommonServiceRequestWithToken<FilterViewModel> _Request);

        /// <summary>
        /// Same FilterViewModel request as GetCountryList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetStateList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<StateViewModel>> GetStateList(CommonServiceRequestWithToken<FilterViewModel> _Request);

        /// <summary>
        /// Same FilterViewModel request as GetCountryList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCityList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<CityViewModel>> GetCityList(CommonServiceRequestWithToken<FilterViewModel> _Request);

        /// <summary>
        /// Takes UserLocationViewModel; answers a long, the type of AddressID.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddUserLocation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddUserLocation(CommonServiceRequestWithToken<UserLocationViewModel> _Request);

        /// <summary>
        /// Takes a string payload; answers an unpaged list of UserLocationViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserLocationList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<UserLocationViewModel>> GetUserLocationList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteUserLocation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteUserLocation(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Same request as GetUserInfoForBeatsExchange, but answers the full UserViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserInfoForBeatsExchangeByCode", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<UserViewModel> GetUserInfoForBeatsExchangeByCode(CommonServiceRequestWithToken<BeatsExchangeUserDetailViewModel> _Request);

        /// <summary>
        /// Takes BeatsExchangeViewModel; answers a float.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PayBeats", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<float> PayBeats(CommonServiceRequestWithToken<BeatsExchangeViewModel> _Request);

        /// <summary>
        /// Int paging filter over BeatsPassbookViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBeatPassbookDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetBeatPassbookDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// Takes a string payload; answers BeatsPassbookFrontViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBeatPassbookFrontDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<BeatsPassbookFrontViewModel> GetBeatPassbookFrontDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Pages NotificationViewModel items through a NotificationRequestViewModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetNotificationList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> GetNotificationList(CommonServiceRequestWithToken<CommonPagingFilterRequest<NotificationRequestViewModel>> _Request);

        /// <summary>
        /// Takes NotificationSeenRequestViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateNotificationMessageSeen", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateNotificationMessageSeen(CommonServiceRequestWithToken<NotificationSeenRequestViewModel> _Request);

        /// <summary>
        /// Takes a string payload; answers an unpaged category list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLearnCategorySubCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<LearnCategoryViewModel>> GetLearnCategorySubCategoryList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Answers one FindTeacherViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitTeacherDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<FindTeacherViewModel> GetLastVisitTeacherDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers FindTeacherBaseViewModel, not a paging container, from the same paged request
        /// that GetFindTeacherPagingList takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindTeacherList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<FindTeacherBaseViewModel> GetFindTeacherList(CommonServiceRequestWithToken<CommonPagingFilterRequest<FindTeacherFilterViewModel>> _Request);

        /// <summary>
        /// Pages FindTeacherViewModel items with the request shape of GetFindTeacherList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFindTeacherPagingList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> GetFindTeacherPagingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<FindTeacherFilterViewModel>> _Request);

        /// <summary>
        /// The payload is a bare long; answers TeacherLessonsResponseViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTeacherLessonDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<TeacherLessonsResponseViewModel> GetTeacherLessonDetail(CommonServiceRequestWithToken<long> _Request);

        /// <summary>
        /// Pages AdvancedLessonViewModel items through a TeacherLessonsRequestViewModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTeacherLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetTeacherLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TeacherLessonsRequestViewModel>> _Request);

        /// <summary>
        /// Takes AskPrivateLessonViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AskForPrivateLesson", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> AskForPrivateLesson(CommonServiceRequestWithToken<AskPrivateLessonViewModel> _Request);

        /// <summary>
        /// Bare long payload; answers the same AskPrivateLessonViewModel that AskForPrivateLesson
        /// takes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPrivateLessonRequestDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AskPrivateLessonViewModel> GetPrivateLessonRequestDetail(CommonServiceRequestWithToken<long> _Request);

        /// <summary>
        /// Takes a string payload; answers TeacherProfileViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTeacherProfileDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<TeacherProfileViewModel> GetTeacherProfileDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Takes a string payload; answers ListLessonViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetListLessonDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<ListLessonViewModel> GetListLessonDetail(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// String paging filter over AdvancedLessonViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// String paging filter over SearchUserViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SearchUser", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> SearchUser(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Takes only a string payload; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteAccount", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteAccount(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// The payload is a bare int; answers an unpaged category list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetForSaleSubCategorySubCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<ForSaleCategoryViewModel>> GetForSaleSubCategorySubCategoryList(CommonServiceRequestWithToken<int> _Request);

        /// <summary>
        /// Pages EquipmentViewModel items through an EquipmentFilterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserEquipmentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request);

        /// <summary>
        /// Takes AddUpdateEquipmentViewModel; answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddEquipment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddEquipment(CommonServiceRequestWithToken<AddUpdateEquipmentViewModel> _Request);

        /// <summary>
        /// Same request as AddEquipment and also answers a long, while UpdatePerformance and
        /// UpdateSpace answer a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateEquipmentDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> UpdateEquipmentDetail(CommonServiceRequestWithToken<AddUpdateEquipmentViewModel> _Request);

        /// <summary>
        /// The Stream parameter is named ImageContent; answers a MediaViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UploadEquipmentImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MediaViewModel> UploadEquipmentImage(Stream ImageContent);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateEquipmentPublishDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateEquipmentPublishDetail(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipment", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteEquipment(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes a list of ModuleIdRequestModel, with one bool for the whole list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentImage", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteEquipmentImage(CommonServiceRequestWithToken<List<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserEquipmentList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBuyItEquipmentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request);

        /// <summary>
        /// Same request and answer types as GetUserEquipmentList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBuyItEquipmentListFilter", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentListFilter(CommonServiceRequestWithToken<CommonPagingFilterRequest<EquipmentFilterRequest>> _Request);

        /// <summary>
        /// Answers a plain string for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentDescription", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<string> GetEquipmentDescription(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers EquipmentOtherDetialViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentOtherDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<EquipmentOtherDetialViewModel> GetEquipmentOtherDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages EquipmentViewModel items through a ModuleIdRequestModel filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetAllEquipmentOfSeller", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetAllEquipmentOfSeller(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request);

        /// <summary>
        /// Answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "AddEquipmentToFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<long> AddEquipmentToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RemoveEquipmentFromFavouriteList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> RemoveEquipmentFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// String paging filter over EquipmentViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFavouriteEquipmentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetFavouriteEquipmentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Answers one EquipmentViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitEquipmentDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<EquipmentViewModel> GetLastVisitEquipmentDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Takes a string payload; answers an unpaged list of BandCategoryViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandCategorySubCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<BandCategoryViewModel>> GetBandCategorySubCategoryList(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Takes FilterSubCategoryList, shared with SearchBandSubCategoryList; answers an unpaged
        /// list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBandAllSubCategoryOfCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<BandSubCategoryViewModel>> GetBandAllSubCategoryOfCategoryList(CommonServiceRequestWithToken<FilterSubCategoryList> _Request);

        /// <summary>
        /// Same request and answer types as GetBandAllSubCategoryOfCategoryList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SearchBandSubCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<BandSubCategoryViewModel>> SearchBandSubCategoryList(CommonServiceRequestWithToken<FilterSubCategoryList> _Request);

        /// <summary>
        /// Answers the full BandDetailViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLastVisitBandDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<BandDetailViewModel> GetLastVisitBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// String paging filter over BandBasicDetailViewModel items.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetUserFavoriteBandList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserFavoriteBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Same item type as GetUserFavoriteBandList, but filtered through a BandFilterRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SearchFavoriteBandList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchFavoriteBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request);

        /// <summary>
        /// Raw Stream upload answering a bool, while AddLesson answers a long.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateLesson", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateLesson(Stream _Request);

        /// <summary>
        /// Same SeriesViewModel as AddSeries; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateSeries", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateSeries(CommonServiceRequestWithToken<SeriesViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteLesson", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteLesson(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteSeries", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteSeries(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeLessonPublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakeLessonPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// Publish toggle taking the shared MakePublishUnPublishRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "MakeSeriesPublishUnPublish", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> MakeSeriesPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request);

        /// <summary>
        /// A paged request that answers SeriesStudentResponseViewModel, not a paging container.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSeriesStudentList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<SeriesStudentResponseViewModel> GetSeriesStudentList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SeriesStudentsRequestViewModel>> _Request);

        /// <summary>
        /// Same request as GetSeriesStudentList, but answers a paging container of
        /// SeriesStudentViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSeriesStudentPagingList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> GetSeriesStudentPagingList(CommonServiceRequestWithToken<CommonPagingFilterRequest<SeriesStudentsRequestViewModel>> _Request);

        /// <summary>
        /// Answers one AdvancedLessonViewModel for a ModuleIdRequestModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetManangeLessonDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<AdvancedLessonViewModel> GetManangeLessonDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Pages TaskViewModel items through a TaskFilterViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetListedTaskList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetListedTaskList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TaskFilterViewModel>> _Request);

        /// <summary>
        /// Takes TaskBasicViewModel, shared with UpdateTask; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ListTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> ListTask(CommonServiceRequestWithToken<TaskBasicViewModel> _Request);

        /// <summary>
        /// Takes a string payload; answers an unpaged list of TaskLessonSeriesStudentViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDetailsForCreateTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> GetDetailsForCreateTask(CommonServiceRequestWithToken<string> _Request);

        /// <summary>
        /// Same TaskBasicViewModel as ListTask; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> UpdateTask(CommonServiceRequestWithToken<TaskBasicViewModel> _Request);

        /// <summary>
        /// Takes CloseTaskViewModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CloseTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> CloseTask(CommonServiceRequestWithToken<CloseTaskViewModel> _Request);

        /// <summary>
        /// Keyed by a ModuleIdRequestModel; answers a bool.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteTask", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<bool> DeleteTask(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request);

        /// <summary>
        /// Int paging filter answered with MyLessonDetailViewModel, not a paging container.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyLessonDetail", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<MyLessonDetailViewModel> GetMyLessonDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// Same int paging request as GetMyLessonDetail, answered with a paging container of
        /// MyLessonViewModel.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyLessonListPaging", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonListPaging(CommonServiceRequestWithToken<CommonPagingFilterRequest<int>> _Request);

        /// <summary>
        /// Same answer as GetMyLessonListPaging, but its paging filter wraps a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyLessonList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request);

        /// <summary>
        /// Same request and answer types as GetListedTaskList.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetMyTaskList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetMyTaskList(CommonServiceRequestWithToken<CommonPagingFilterRequest<TaskFilterViewModel>> _Request);
    }
}
