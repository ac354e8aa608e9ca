/*
 * Calendar request with a type number and the client's date as an int.
 */
namespace PrivoRo.Models.Calender
{
    public class CalendarRequestViewModel
    {
        public int Type { get; set; }
        public int TodayDate { get; set; }
    }
}
