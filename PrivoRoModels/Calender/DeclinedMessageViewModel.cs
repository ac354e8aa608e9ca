/*
 * Message sent with a declined event, naming the event, the event user and a type.
 */
namespace PrivoRo.Models.Calender
{
    public class DeclinedMessageViewModel
    {
        public long EventId { get; set; }
        public long EventUserId { get; set; }
        public int Type { get; set; }
        public string Message { get; set; }
    }
}
