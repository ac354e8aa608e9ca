/*
 * Forwards space requests (finding and filtering spaces, a user's own and favourite spaces,
 * adding, updating, deleting, publishing and meeting scheduling) to one SpaceDAL made in the
 * constructor. Requests go through whole, and each DAL response returns unchanged.
 * ScheduleMeetingForSpace is the one method that takes an extra value from the DAL and drops it.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Space;
using PrivoRo.Models.Common;
using PrivoRo.Models.Space;

namespace PrivoRo.BusinessLayer.Space
{
    public class SpaceBL
    {
        /// <summary>
        /// Created once per SpaceBL and used by every method.
        /// </summary>
        private SpaceDAL _SpaceDAL;

        public SpaceBL()
        {
            _SpaceDAL = new SpaceDAL();
        }

        public CommonServiceResponse<AdvancedSpaceViewModel> GetLastVisitSpaceDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _SpaceDAL.GetLastVisitSpaceDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceList(CommonPagingFilterRequest<SpaceFilterViewModel> _Request, long UserId)
        {
            // GetFindSpaceList and GetFindSpaceListByFilter take the same request type, and only
            // the DAL query differs.
            return _SpaceDAL.GetFindSpaceList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceListByFilter(CommonPagingFilterRequest<SpaceFilterViewModel> _Request, long UserId)
        {
            return _SpaceDAL.GetFindSpaceListByFilter(_Request, UserId);
        }

        public CommonServiceResponse<long> AddSpaceToFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            // Add answers with a long and remove with a bool, and both hand on the caller's IP
            // address.
            return _SpaceDAL.AddSpaceToFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> RemoveSpaceFromFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            return _SpaceDAL.RemoveSpaceFromFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Paged with a plain string filter, unlike the find calls, which take a
            // SpaceFilterViewModel.
            return _SpaceDAL.GetUserSpaceList(_Request, UserId);
        }

        public CommonServiceResponse<long> AddSpace(SpaceViewModel _Request, long UserId, string IPAddress)
        {
            // The IP address goes with the new space, while UpdateSpace does not take one.
            return _SpaceDAL.AddSpace(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> UpdateSpace(SpaceViewModel _Request, long UserId)
        {
            return _SpaceDAL.UpdateSpace(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteSpace(ModuleIdRequestModel _Request, long UserId)
        {
            // The space id travels in the ModuleIdRequestModel, which is passed whole.
            return _SpaceDAL.DeleteSpace(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakeSpacePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _SpaceDAL.MakeSpacePublishUnPublish(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFavouriteSpaceList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _SpaceDAL.GetFavouriteSpaceList(_Request, UserId);
        }

        /// <summary>
        /// The DAL also hands back the id of the notification the procedure created for the space
        /// owner; the owner reads it from the notification list, so it is not passed on here.
        /// </summary>
        public CommonServiceResponse<long> ScheduleMeetingForSpace(CreateSpaceScheduleMeetingViewModel _Request, long UserId)
        {
            long NotificationId;
            // The out variable is required by the DAL call and goes out of scope when this method
            // returns.
            return _SpaceDAL.ScheduleMeetingForSpace(_Request, UserId, out NotificationId);
        }

        public CommonServiceResponse<List<int>> GetSuggestedDateTimeForMeeting(ScheduleMeetingRequestViewModel _Request, long UserId)
        {
            // Both meeting-time calls take the same request type and return a list of ints
            // straight from the DAL.
            return _SpaceDAL.GetSuggestedDateTimeForMeeting(_Request, UserId);
        }

        public CommonServiceResponse<List<int>> GetAvailableTimeForSelectedDate(ScheduleMeetingRequestViewModel _Request, long UserId)
        {
            return _SpaceDAL.GetAvailableTimeForSelectedDate(_Request, UserId);
        }

        public CommonServiceResponse<AdvancedSpaceViewModel> GetSpaceDetailNotificationWithMeetingId(ModuleIdRequestModel _Request, long UserId)
        {
            // The ModuleIdRequestModel is handed on whole for the notification lookup.
            return _SpaceDAL.GetSpaceDetailNotificationWithMeetingId(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Paged like GetUserSpaceList but through the DAL's redeem-beat query.
            return _SpaceDAL.GetUserSpaceList_RedeemBeat(_Request, UserId);
        }
    }
}
