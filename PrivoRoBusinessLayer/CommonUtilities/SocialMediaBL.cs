/*
 * SoundCloud tracks and YouTube videos attached to modules: each method forwards to the
 * SocialMediaDAL built in the constructor and returns its response unchanged. Adds and updates
 * take whole lists and answer one bool for the batch, and the paged module reads name the module
 * through a ModuleIdRequestModel filter.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.CommonUtilities;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;

namespace PrivoRo.BusinessLayer.CommonUtilities
{
    public class SocialMediaBL
    {
        private SocialMediaDAL _SocialMediaDAL;

        public SocialMediaBL()
        {
            _SocialMediaDAL = new SocialMediaDAL();
        }

        /// <summary>
        /// Unlike AddBandDetail and AddModuleRating, the adds here take no IPAddress while the
        /// updates do.
        /// </summary>
        public CommonServiceResponse<bool> AddSounCloudTrackList(List<SoundCloudTrackViewModel> _Request, long UserId)
        {
            return _SocialMediaDAL.AddSounCloudTrackList(_Request, UserId);
        }

        /// <summary>
        /// Updates use their own item type, UpdateSoundCloudTrackViewModel, rather than the track
        /// model the add and list calls use.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSoundCloudTrackList(List<UpdateSoundCloudTrackViewModel> _Request, long UserId, string IPAddress)
        {
            return _SocialMediaDAL.UpdateSoundCloudTrackList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetModuleSoundCloudTrackList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _SocialMediaDAL.GetModuleSoundCloudTrackList(_Request, UserId);
        }

        public CommonServiceResponse<bool> AddYouTubeVideoList(List<YouTubeVideoViewModel> _Request, long UserId)
        {
            return _SocialMediaDAL.AddYouTubeVideoList(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateYouTubeVideoList(List<UpdateYouTubeVideoViewModel> _Request, long UserId, string IPAddress)
        {
            return _SocialMediaDAL.UpdateYouTubeVideoList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetModuleYouTubeVideoList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _SocialMediaDAL.GetModuleYouTubeVideoList(_Request, UserId);
        }

        /// <summary>
        /// The _RedeemBeat lists filter by PromoteSongVideoRequestViewModel instead of a module id
        /// and return the same item types as the module lists.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetAllSoundCloudTrackList_RedeemBeat(CommonPagingFilterRequest<PromoteSongVideoRequestViewModel> _Request, long UserId)
        {
            return _SocialMediaDAL.GetAllSoundCloudTrackList_RedeemBeat(_Request, UserId);
        }

        /// <summary>
        /// Calls the DAL's GetAllTubeVideoList_RedeemBeat, the video counterpart of the track list
        /// above.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetAllTubeVideoList_RedeemBeat(CommonPagingFilterRequest<PromoteSongVideoRequestViewModel> _Request, long UserId)
        {
            return _SocialMediaDAL.GetAllTubeVideoList_RedeemBeat(_Request, UserId);
        }
    }
}
