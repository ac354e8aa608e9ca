/*
 * Another user in an event, by id and name, for OtherUsersInEvent.
 */
namespace PrivoRo.Models.Calender
{
    public class EventMemberViewModel
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
    }
}
