using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Beats;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Notification;

namespace PrivoRo.BusinessLayer.Beats
{
    /// <summary>
    /// Beats and notifications. The notices that paying and redeeming create are stored by the
    /// procedures and reach their recipients through the notification list, so the notification
    /// ids the DAL hands back are not passed on.
    /// </summary>
    public class BeatsBL
    {
        private BeatsDAL _BeatsDAL;

        public BeatsBL()
        {
            _BeatsDAL = new BeatsDAL();
        }

        public CommonServiceResponse<float> PayBeats(BeatsExchangeViewModel _Request, long UserId)
        {
            long NotificationId;
            return _BeatsDAL.PayBeats(_Request, UserId, out NotificationId);
        }

        public CommonServiceResponse<float> RedeemBeats(RedeemBeatRequestModel _Request, long UserId)
        {
            string NotificationIds;
            int NotificationTypeId;
            return _BeatsDAL.RedeemBeats(_Request, UserId, out NotificationIds, out NotificationTypeId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetBeatPassbookDetail(CommonPagingFilterRequest<int> _Request, long UserId)
        {
            return _BeatsDAL.GetBeatPassbookDetail(_Request, UserId);
        }

        /// <summary>
        /// The user's beat totals through the out parameters; returns the DAL's Result (1 on
        /// success; 0 on failure, with both totals left 0).
        /// </summary>
        public long GetBeatsPassbookFrontBookDetail(long UserId, out float TotalEarnedBeats, out float TotalSpendBeats)
        {
            TotalEarnedBeats = 0;
            TotalSpendBeats = 0;
            CommonServiceResponse<BeatsPassbookFrontViewModel> _Response = _BeatsDAL.GetBeatsDetail(UserId);
            if (_Response.Result > 0 && _Response.Result_value != null)
            {
                TotalEarnedBeats = _Response.Result_value.TotalEarnedBeats;
                TotalSpendBeats = _Response.Result_value.TotalSpendBeats;
            }
            return _Response.Result;
        }

        /// <summary>
        /// Beat totals, the balance (earned less spent) and the unseen notification count, for the
        /// profile. Fails when either read fails.
        /// </summary>
        public CommonServiceResponse<BeatsAndNotificationDetailViewModel> GetUserBeatsAndNotificationDetails(long UserId)
        {
            CommonServiceResponse<BeatsAndNotificationDetailViewModel> _Response = new CommonServiceResponse<BeatsAndNotificationDetailViewModel>();

            CommonServiceResponse<BeatsPassbookFrontViewModel> _BeatsResponse = _BeatsDAL.GetBeatsDetail(UserId);
            if (_BeatsResponse.Result <= 0)
            {
                _Response.Result = 0;
                _Response.Error_value = _BeatsResponse.Error_value;
                return _Response;
            }

            CommonServiceResponse<int> _CountResponse = _BeatsDAL.GetUnseenNotificationCount(UserId);
            if (_CountResponse.Result <= 0)
            {
                _Response.Result = 0;
                _Response.Error_value = _CountResponse.Error_value;
                return _Response;
            }

            _Response.Result = 1;
            _Response.Result_value = new BeatsAndNotificationDetailViewModel
            {
                TotalEarnedBeats = _BeatsResponse.Result_value.TotalEarnedBeats,
                TotalSpendBeats = _BeatsResponse.Result_value.TotalSpendBeats,
                BeatsBalance = _BeatsResponse.Result_value.TotalEarnedBeats - _BeatsResponse.Result_value.TotalSpendBeats,
                UnseenNotificationCount = _CountResponse.Result_value
            };
            return _Response;
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> GetUserNotificationList(CommonPagingFilterRequest<NotificationRequestViewModel> _Request, long UserId)
        {
            return _BeatsDAL.GetUserNotificationList(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateNotificationMessageSeen(NotificationSeenRequestViewModel _Request, long UserId)
        {
            return _BeatsDAL.UpdateNotificationMessageSeen(_Request, UserId);
        }
    }
}
