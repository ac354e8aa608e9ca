/*
 * Business layer for performances. Each method passes its request and the caller's user id to a
 * PlayDAL created in the constructor and returns the DAL's response unchanged. Two lookups send
 * only the request's ModuleId instead of the whole request. AddUserInterest drops the notification
 * id that the DAL hands back through an out parameter. Most paged lists take a
 * CommonPagingFilterRequest that wraps PlayRequestViewModel. GetLineUpList, GetMyPerformanceList
 * and GetSerachMyPerformanceList take the bare view model but still return a paging container.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Play;
using PrivoRo.Models.Common;
using PrivoRo.Models.Play;

namespace PrivoRo.BusinessLayer.Play
{
    public class PlayBL
    {
        /// <summary>
        /// One DAL per PlayBL, created in the constructor and shared by all of its methods.
        /// </summary>
        private PlayDAL _PlayDAL;

        public PlayBL()
        {
            _PlayDAL = new PlayDAL();
        }

        /// <summary>
        /// The performance's id is the request's ModuleId.
        /// </summary>
        public CommonServiceResponse<AdvancedPerformanceViewModel> GetLastVisitPerformance(ModuleIdRequestModel _Request, long UserId)
        {
            // Only ModuleId is read, so any other fields set on the request have no effect on this
            // lookup.
            return _PlayDAL.GetLastVisitPerformance(_Request.ModuleId, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetFindPerformanceList(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            return _PlayDAL.GetFindPerformanceList(_Request, UserId);
        }

        /// <summary>
        /// The procedure stores the notification for the performance's owner itself; the members
        /// read it through the notification list, so its id is not needed here.
        /// </summary>
        public CommonServiceResponse<long> AddUserInterest(PerformanceInterestViewModel _Request, long UserId)
        {
            // Required by the DAL's out parameter. The value is never read after the call.
            long _NotificationId;
            // The caller gets only the DAL's interest result. The notification id stays inside
            // this method.
            return _PlayDAL.AddUserInterest(_Request, UserId, out _NotificationId);
        }

        public CommonServiceResponse<bool> RemoveUserInterest(PerformanceInterestViewModel _Request, long UserId)
        {
            return _PlayDAL.RemoveUserInterest(_Request, UserId);
        }

        /// <summary>
        /// There is no paging wrapper here, so any paging of the line-up is decided by the DAL from
        /// the view model alone.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetLineUpList(PlayRequestViewModel _Request, long UserId)
        {
            return _PlayDAL.GetLineUpList(_Request, UserId);
        }

        public CommonServiceResponse<ListPerformanceDetailViewModel> GetListPerformanceDetail(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            return _PlayDAL.GetListPerformanceDetail(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            return _PlayDAL.GetUserPerformanceList(_Request, UserId);
        }

        /// <summary>
        /// Returns the DAL's long value, while update and delete return only a bool.
        /// </summary>
        public CommonServiceResponse<long> AddPerformance(PerformanceViewModel _Request, long UserId)
        {
            return _PlayDAL.AddPerformance(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdatePerformance(PerformanceViewModel _Request, long UserId)
        {
            return _PlayDAL.UpdatePerformance(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeletePerformance(ModuleIdRequestModel _Request, long UserId)
        {
            return _PlayDAL.DeletePerformance(_Request, UserId);
        }

        public CommonServiceResponse<bool> MakePerformancePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _PlayDAL.MakePerformancePublishUnPublish(_Request, UserId);
        }

        /// <summary>
        /// Like GetLineUpList, this takes the bare view model and returns a paging container built
        /// by the DAL.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetMyPerformanceList(PlayRequestViewModel _Request, long UserId)
        {
            return _PlayDAL.GetMyPerformanceList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetSerachMyPerformanceList(PlayRequestViewModel _Request, long UserId)
        {
            return _PlayDAL.GetSerachMyPerformanceList(_Request, UserId);
        }

        /// <summary>
        /// Takes the same request shape as GetUserPerformanceList but calls a separate DAL query,
        /// so the two lists can differ.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList_RedeemBeat(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            return _PlayDAL.GetUserPerformanceList_RedeemBeat(_Request, UserId);
        }

        /// <summary>
        /// The performance's id is the request's ModuleId.
        /// </summary>
        public CommonServiceResponse<AdvancedPerformanceViewModel> GetPerformanceDetailForNotification(ModuleIdRequestModel _Request, long UserId)
        {
            // As in GetLastVisitPerformance, only ModuleId is sent and the rest of the request is
            // ignored.
            return _PlayDAL.GetPerformanceDetailForNotification(_Request.ModuleId, UserId);
        }
    }
}
