/*
 * One calendar event as a user sees it: owner, title, date and times, the user's accept or decline
 * state with its message. It also gives the module item it belongs to, the cancellation state with
 * its message, and the other users in it.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Calender
{
    public class EventViewModel
    {
        public long EventId { get; set; }
        public long EventUserLogId { get; set; }
        public long UserId { get; set; }
        public long EventOwnerId { get; set; }
        public string EventOwnerName { get; set; }
        public string Title { get; set; }
        public int EventDate { get; set; }
        public bool Accepted { get; set; }
        public bool Declined { get; set; }
        public string DeclinedMessage { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Module { get; set; }
        public long ModuleId { get; set; }
        public bool EventCancelled { get; set; }
        public string CancelledMessage { get; set; }
        public List<EventMemberViewModel> OtherUsersInEvent { get; set; }
    }
}
