namespace PrivoRo.Models.BandBox
{
    public class RoomViewModel
    {
    }
}
