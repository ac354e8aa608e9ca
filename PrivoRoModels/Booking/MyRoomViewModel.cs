namespace PrivoRo.Models.Booking
{
    public class MyRoomViewModel
    {
    }
}
