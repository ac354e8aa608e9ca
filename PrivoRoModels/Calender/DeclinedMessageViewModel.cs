namespace PrivoRo.Models.Calender
{
    public class DeclinedMessageViewModel
    {
    }
}
