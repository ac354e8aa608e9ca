/*
 * A booking of one room in a building over an int date range, with a note.
 */
namespace PrivoRo.Models.Booking
{
    public class BookingViewModel
    {
        public int BuildingId { get; set; }
        public int RoomId { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public string BookingNote { get; set; }
    }
}
