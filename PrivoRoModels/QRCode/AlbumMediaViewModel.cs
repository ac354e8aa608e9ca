namespace PrivoRo.Models.QRCode
{
    public class AlbumMediaViewModel
    {
    }
}
