namespace PrivoRo.Models.Booking
{
    public class AmenityViewModel
    {
    }
}
