using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Calender;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;

namespace PrivoRo.BusinessLayer.Calender
{
    public class EventBL
    {
        private EventDAL _EventDAL;

        public EventBL()
        {
            _EventDAL = new EventDAL();
        }

        /// <summary>
        /// Filter.Type 1 lists today's events, 2 the earlier and 3 the upcoming ones, relative to
        /// Filter.TodayDate.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> GetMyEventList(CommonPagingFilterRequest<CalendarRequestViewModel> _Request, long UserId)
        {
            return _EventDAL.GetMyEventList(_Request, UserId);
        }

        /// <summary>
        /// Declines (Type 1) or cancels (Type 2) an event; returns the event's other members.
        /// </summary>
        public CommonServiceResponse<List<EventMemberViewModel>> DeclineEvent(DeclinedMessageViewModel _Request, long UserId)
        {
            long _NotificationId;
            return _EventDAL.DeclineEvent(_Request, UserId, out _NotificationId);
        }
    }
}
