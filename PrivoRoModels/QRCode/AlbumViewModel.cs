namespace PrivoRo.Models.QRCode
{
    public class AlbumViewModel
    {
    }
}
