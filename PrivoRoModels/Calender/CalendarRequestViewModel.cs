namespace PrivoRo.Models.Calender
{
    public class CalendarRequestViewModel
    {
    }
}
