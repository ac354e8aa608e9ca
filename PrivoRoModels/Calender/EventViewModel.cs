namespace PrivoRo.Models.Calender
{
    public class EventViewModel
    {
    }
}
