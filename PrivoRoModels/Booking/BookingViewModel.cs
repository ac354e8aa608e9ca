namespace PrivoRo.Models.Booking
{
    public class BookingViewModel
    {
    }
}
