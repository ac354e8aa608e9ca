/*
 * Forwards producer, producer service, testimonial and shared-music requests to one RecordDAL made
 * in the constructor and returns its responses unchanged. Two methods do their own work:
 * ValidateCreateProducerProfile and ValidateUpdateProducerProfile check a profile request and
 * return an error text, or an empty string when it may go on. CreateProducerProfile and
 * UpdateProducerProfile do not call them, so a caller that wants the check runs the validator
 * first and stops on a non-empty result. Two calls whose DAL methods also report a notification id
 * take it into a local and drop it.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Record;
using PrivoRo.Models.Common;
using PrivoRo.Models.Record;

namespace PrivoRo.BusinessLayer.Record
{
    /// <summary>
    /// Producers, their services and testimonials, and the member's shared music; every call goes
    /// straight to RecordDAL.
    /// </summary>
    public class RecordBL
    {
        /// <summary>
        /// Created once per RecordBL and shared by all regions.
        /// </summary>
        private RecordDAL _RecordDAL;

        public RecordBL()
        {
            _RecordDAL = new RecordDAL();
        }

        #region Producer

        public CommonServiceResponse<AdvancedProducerViewModel> GetLastVisitProducerDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // Unlike ReadBL, nothing here checks the ModuleIdRequestModel or reduces it to an id;
            // it goes to the DAL whole.
            return _RecordDAL.GetLastVisitProducerDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFindProducerList(CommonPagingFilterRequest<ProducerFilterViewModel> _Request, long UserId)
        {
            // The producer filter and paging values pass through whole, and the page comes back in
            // a CommonPagingResultContainer.
            return _RecordDAL.GetFindProducerList(_Request, UserId);
        }

        public CommonServiceResponse<List<ServiceMasterViewModel>> GetServiceMasterDetail(long UserId)
        {
            // Takes only the user id, so no request body is needed.
            return _RecordDAL.GetServiceMasterDetail(UserId);
        }

        public CommonServiceResponse<ListServiceProducerViewModel> GetListServiceProducerDetail(long UserId)
        {
            return _RecordDAL.GetListServiceProducerDetail(UserId);
        }

        /// <summary>
        /// Returns "" when the request can create a profile, otherwise the missing field.
        /// </summary>
        public string ValidateCreateProducerProfile(CreateUpdateProducerProfile _Request)
        {
            // Checked first so the field reads below never run on a null request.
            if (_Request == null)
            {
                return "Request is required.";
            }
            // Null, empty and whitespace-only names such as "   " all fail.
            if (string.IsNullOrWhiteSpace(_Request.CompanyName))
            {
                return "CompanyName is required.";
            }
            // An empty string means valid; the first failing check wins, so at most one message is
            // returned.
            return string.Empty;
        }

        public CommonServiceResponse<long> CreateProducerProfile(CreateUpdateProducerProfile _Request, long UserId)
        {
            // Runs no validation itself, so call ValidateCreateProducerProfile first.
            return _RecordDAL.CreateProducerProfile(_Request, UserId);
        }

        /// <summary>
        /// Returns "" when the request can update a profile, otherwise the missing field.
        /// </summary>
        public string ValidateUpdateProducerProfile(CreateUpdateProducerProfile _Request)
        {
            if (_Request == null)
            {
                return "Request is required.";
            }
            // Zero and negative ids both fail, and this is checked before the name, so a request
            // missing both reports ProducerId only.
            if (_Request.ProducerId <= 0)
            {
                return "ProducerId is required.";
            }
            if (string.IsNullOrWhiteSpace(_Request.CompanyName))
            {
                return "CompanyName is required.";
            }
            return string.Empty;
        }

        public CommonServiceResponse<bool> UpdateProducerProfile(CreateUpdateProducerProfile _Request, long UserId)
        {
            // Runs no validation itself, so call ValidateUpdateProducerProfile first.
            return _RecordDAL.UpdateProducerProfile(_Request, UserId);
        }

        public CommonServiceResponse<long> AddProducerToFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            // The request, user id and IP address go through together, and the answer is a long.
            return _RecordDAL.AddProducerToFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> RemoveProducerFromFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            // Takes the same request shape as the add call and hands on the IP address too.
            return _RecordDAL.RemoveProducerFromFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFavoriteProducerList(CommonPagingFilterRequest<ProducerFilterViewModel> _Request, long UserId)
        {
            // Paged with the same producer filter type as GetFindProducerList.
            return _RecordDAL.GetFavoriteProducerList(_Request, UserId);
        }

        #endregion

        #region Producer Service

        public CommonServiceResponse<long> CreateProducerService(ProducerServicesViewModel _Request, long UserId, string IPAddress)
        {
            // Creation hands on the IP address as well, while UpdateProducerService below does not
            // take one.
            return _RecordDAL.CreateProducerService(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> UpdateProducerService(ProducerServicesViewModel _Request, long UserId)
        {
            return _RecordDAL.UpdateProducerService(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteProducerService(ModuleIdRequestModel _Request, long UserId)
        {
            // The service id travels in the ModuleIdRequestModel, which is passed whole.
            return _RecordDAL.DeleteProducerService(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateProducerServicePublishInfo(MakePublishUnPublishRequest _Request, long UserId)
        {
            // The publish state travels in the MakePublishUnPublishRequest, which is passed whole.
            return _RecordDAL.UpdateProducerServicePublishInfo(_Request, UserId);
        }

        #endregion

        #region Testimonial

        /// <summary>
        /// The procedure stores the producer's notification itself; its id is not needed here.
        /// </summary>
        public CommonServiceResponse<bool> CreateTestimonial(TestimonialViewModel _Request, long UserId, string IPAddress)
        {
            // The DAL's signature needs an out variable, and its value is dropped when this method
            // returns.
            long _NotificationId;
            return _RecordDAL.CreateTestimonial(_Request, UserId, IPAddress, out _NotificationId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialNotAttachedToProfile(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            // The not-attached list and the attached list in the next method use the same paged
            // request type and differ only in the DAL call.
            return _RecordDAL.GetTestimonialNotAttachedToProfile(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialAttachedToProfile(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            return _RecordDAL.GetTestimonialAttachedToProfile(_Request, UserId);
        }

        public CommonServiceResponse<int> AttachTestimonialToProfile(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            // Attach, delete and detach share one request model, and each answers with an int from
            // the DAL.
            return _RecordDAL.AttachTestimonialToProfile(_Request, UserId);
        }

        public CommonServiceResponse<int> DeleteTestimonial(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            return _RecordDAL.DeleteTestimonial(_Request, UserId);
        }

        public CommonServiceResponse<int> DetachTestimonialToProfile(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            return _RecordDAL.DetachTestimonialToProfile(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetProducerTestimonialList(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            return _RecordDAL.GetProducerTestimonialList(_Request, UserId);
        }

        public CommonServiceResponse<TestimonialViewModel> GetTestimonialDetail_Notification(TestimonialRequestViewModel _Request, long UserId)
        {
            // Looks up a single testimonial from the notification request.
            return _RecordDAL.GetTestimonialDetail_Notification(_Request, UserId);
        }

        #endregion

        #region My Music

        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetMyMusicSoundCloudTrackList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            // SoundCloud tracks here and YouTube videos below take the same filter type but come
            // back as different view models.
            return _RecordDAL.GetMyMusicSoundCloudTrackList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetMyMusicYouTubeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            return _RecordDAL.GetMyMusicYouTubeList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetTrackSharedWithMeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            // The shared-with-me lists mirror the two lists above, with the same filter and result
            // types.
            return _RecordDAL.GetTrackSharedWithMeList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetVideoSharedWithMeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            return _RecordDAL.GetVideoSharedWithMeList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> GetMemberListMediaSharedWith(ShareMediaRequestViewModel _Request, long UserId)
        {
            // Takes a ShareMediaRequestViewModel rather than a paging filter, yet returns a paged
            // list.
            return _RecordDAL.GetMemberListMediaSharedWith(_Request, UserId);
        }

        /// <summary>
        /// The procedure stores the members' notification itself; its id is not needed here.
        /// </summary>
        public CommonServiceResponse<bool> ShareMediaWithMember(MultipleSharedMediaRequestViewModel _Request, long UserId, string IPAddress)
        {
            // As in CreateTestimonial, the out value is needed only to satisfy the call.
            long _NotificationId;
            return _RecordDAL.ShareMediaWithMember(_Request, UserId, IPAddress, out _NotificationId);
        }

        public CommonServiceResponse<bool> DeleteMemberFromSharing(ShareMediaRequestViewModel _Request, long UserId)
        {
            // The same request type as GetMemberListMediaSharedWith names the sharing to remove.
            return _RecordDAL.DeleteMemberFromSharing(_Request, UserId);
        }

        public CommonServiceResponse<List<MyMusicShareMasterViewModel>> GetShareMasterDetail(long UserId)
        {
            return _RecordDAL.GetShareMasterDetail(UserId);
        }

        /// <summary>
        /// Type 1: the member's SoundCloud track ids; type 2: the YouTube video ids.
        /// </summary>
        public CommonServiceResponse<List<string>> GetMyMusicMediaId(int Type, long UserId)
        {
            // Type goes to the DAL unchecked, so any value other than 1 or 2 is left to it.
            return _RecordDAL.GetMyMusicMediaId(Type, UserId);
        }

        public CommonServiceResponse<MyMusicSoundCloudViewModel> GetSharedAudioDetail(ShareMediaRequestViewModel _Request, long UserId)
        {
            // Audio detail here and video detail below share one request type.
            return _RecordDAL.GetSharedAudioDetail(_Request, UserId);
        }

        public CommonServiceResponse<MyMusicYouTubeViewModel> GetSharedVideoDetail(ShareMediaRequestViewModel _Request, long UserId)
        {
            return _RecordDAL.GetSharedVideoDetail(_Request, UserId);
        }

        #endregion
    }
}
