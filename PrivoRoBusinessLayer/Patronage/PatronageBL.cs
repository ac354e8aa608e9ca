/*
 * Business layer for artist profiles, band members, donation plans and patron messaging. Almost
 * every method hands its request and the caller's user id to one PatronageDAL and returns the
 * DAL's response. The follow call and the two band-member connect calls get back only a record id
 * from the DAL. They pass it through ProfileAfter, which on success reads the artist profile
 * again, so the caller receives the profile. ValidateCreateUpdateArtistProfileRequest makes no DAL
 * call, and CreateUpdateArtistProfile does not call it, so its checks apply only when a caller
 * runs it first.
 */
using System;
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Patronage;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Media;
using PrivoRo.Models.Patronage;

namespace PrivoRo.BusinessLayer.Patronage
{
    public class PatronageBL
    {
        /// <summary>
        /// Created once per PatronageBL and used by every method, including the profile re-read in
        /// ProfileAfter.
        /// </summary>
        private PatronageDAL _PatronageDAL;

        public PatronageBL()
        {
            _PatronageDAL = new PatronageDAL();
        }

        public CommonServiceResponse<List<ArtistProfileViewModel>> PatronageMyBandList(ModuleIdRequestModel _Request, long UserId)
        {
            return _PatronageDAL.PatronageMyBandList(_Request, UserId);
        }

        public CommonServiceResponse<bool> PublishUnPublishPatronageBand(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _PatronageDAL.PublishUnPublishPatronageBand(_Request, UserId);
        }

        /// <summary>
        /// Deletion returns an int rather than a bool. Its value comes straight from the DAL and is
        /// not interpreted here.
        /// </summary>
        public CommonServiceResponse<int> DeletePatronageBandProfile(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _PatronageDAL.DeletePatronageBandProfile(_Request, UserId);
        }

        /// <summary>
        /// Returns "" when the request can be saved, otherwise the message naming the missing field.
        /// </summary>
        public string ValidateCreateUpdateArtistProfileRequest(CreateArtistProfileViewModel _Request)
        {
            // Checked first so the Title check below never reads a null request.
            if (_Request == null)
            {
                return "Request is required.";
            }
            // A title made only of spaces is treated as missing, for example "   " gives the Title
            // message.
            if (string.IsNullOrWhiteSpace(_Request.Title))
            {
                return "Title is required.";
            }
            // The empty string is the only value that means valid. Any other value is an error
            // text to show the user.
            return string.Empty;
        }

        public CommonServiceResponse<ArtistProfileViewModel> CreateUpdateArtistProfile(CreateArtistProfileViewModel _Request, long UserId)
        {
            return _PatronageDAL.CreateUpdateArtistProfile(_Request, UserId);
        }

        public CommonServiceResponse<bool> ArtistProfileFeaturesSettings(ArtistProfileFeatureSettings _Request, long UserId)
        {
            return _PatronageDAL.ArtistProfileFeaturesSettings(_Request, UserId);
        }

        /// <summary>
        /// The UploadMediaResult, with its URLs, is passed to the DAL together with Type as it is.
        /// Its Result flag is not checked here.
        /// </summary>
        public CommonServiceResponse<bool> ArtistProfileMediaUpdate(long ArtistProfileId, int Type, UploadMediaResult _UploadMediaResult, long UserId)
        {
            return _PatronageDAL.ArtistProfileMediaUpdate(ArtistProfileId, Type, _UploadMediaResult, UserId);
        }

        public CommonServiceResponse<ArtistProfileViewModel> GetArtistProfileDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _PatronageDAL.GetArtistProfileDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetFindArtistList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _PatronageDAL.GetFindArtistList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetMyArtistList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _PatronageDAL.GetMyArtistList(_Request, UserId);
        }

        /// <summary>
        /// Saving one plan returns a list of plans, as the DAL supplies it, rather than the single
        /// saved plan.
        /// </summary>
        public CommonServiceResponse<List<DonationPlanViewModel>> CreateEditDonationDetail(DonationPlanViewModel _Request, long UserId)
        {
            return _PatronageDAL.CreateEditDonationDetail(_Request, UserId);
        }

        /// <summary>
        /// Like CreateEditDonationDetail, a deletion returns a list of plans from the DAL.
        /// </summary>
        public CommonServiceResponse<List<DonationPlanViewModel>> DeleteDonationPlanDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _PatronageDAL.DeleteDonationPlanDetail(_Request, UserId);
        }

        /// <summary>
        /// The DAL returns the follow record id; the service hands back the artist profile, so on
        /// success the refreshed profile is returned.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> ArtistFollowUnFollow(ArtistFollowUnFollowViewModel _Request, long UserId)
        {
            // Follow and unfollow take the same path. The profile to re-read is the request's
            // ArtistProfileId, not the id the DAL returns.
            return ProfileAfter(_PatronageDAL.ArtistFollowUnFollow(_Request, UserId), _Request.ArtistProfileId, UserId);
        }

        public CommonServiceResponse<long> CreateMessageWindow(ArtistMessageWindowViewModel _Request, long UserId)
        {
            return _PatronageDAL.CreateMessageWindow(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserMessageWindowList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _PatronageDAL.GetUserMessageWindowList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> GetPatronList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _PatronageDAL.GetPatronList(_Request, UserId);
        }

        /// <summary>
        /// The paging filter here wraps a plain long instead of a view model.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetRecentArtistList(CommonPagingFilterRequest<long> _Request, long UserId)
        {
            return _PatronageDAL.GetRecentArtistList(_Request, UserId);
        }

        public CommonServiceResponse<string> AddDonationSubscription(BookArtistDonationViewModel _Request, long UserId)
        {
            return _PatronageDAL.AddDonationSubscription(_Request, UserId);
        }

        /// <summary>
        /// Like ArtistFollowUnFollow: on success the artist's refreshed profile is returned.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> SendBandMemberConnectRequest(ArtistBandMemberViewModel _Request, long UserId)
        {
            // The artist's id, ArtistId, serves as the profile id for the re-read.
            return ProfileAfter(_PatronageDAL.SendBandMemberConnectRequest(_Request, UserId), _Request.ArtistId, UserId);
        }

        public CommonServiceResponse<ArtistProfileViewModel> SendResponseToMemberConnectRequest(ArtistBandMemberViewModel _Request, long UserId)
        {
            // A reply to a connect request returns the same refreshed profile as sending one,
            // again keyed by ArtistId.
            return ProfileAfter(_PatronageDAL.SendResponseToMemberConnectRequest(_Request, UserId), _Request.ArtistId, UserId);
        }

        /// <summary>
        /// Turns a DAL result carrying a record id into the artist's profile (read as
        /// CreateUpdateArtistProfile reads it, SubModuleId 1), or passes the DAL's error on.
        /// </summary>
        private CommonServiceResponse<ArtistProfileViewModel> ProfileAfter(CommonServiceResponse<long> _DALResponse, long ArtistProfileId, long UserId)
        {
            // Only Result 1 counts as success. Any other value, such as 0, goes to the error
            // branch below.
            if (_DALResponse.Result == 1)
            {
                // The record id in the DAL response is not used. The profile is looked up only by
                // the id the caller passes in.
                ModuleIdRequestModel _ReqVw = new ModuleIdRequestModel();
                _ReqVw.ModuleId = ArtistProfileId;
                _ReqVw.SubModuleId = 1;
                return _PatronageDAL.GetArtistProfileDetail(_ReqVw, UserId);
            }
            // The failure response has Result 0 and no profile, so callers must check Result
            // before reading Result_value. Error_value is copied as is and stays null if the DAL
            // set none.
            return new CommonServiceResponse<ArtistProfileViewModel>
            {
                Result = 0,
                Error_value = _DALResponse.Error_value
            };
        }
    }
}
