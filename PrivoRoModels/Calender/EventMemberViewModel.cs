namespace PrivoRo.Models.Calender
{
    public class EventMemberViewModel
    {
    }
}
