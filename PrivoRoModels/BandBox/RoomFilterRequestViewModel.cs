namespace PrivoRo.Models.BandBox
{
    public class RoomFilterRequestViewModel
    {
    }
}
