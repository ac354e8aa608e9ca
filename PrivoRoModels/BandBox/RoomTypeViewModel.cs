namespace PrivoRo.Models.BandBox
{
    public class RoomTypeViewModel
    {
    }
}
