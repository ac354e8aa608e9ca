/*
 * Tokenless request of GetAlbumDetail and GetAlbumDetailByHashKey; AlbumId is a string here.
 */
namespace PrivoRo.Models.QRCode
{
    public class AlbumRequestViewModel
    {
        public string AlbumId { get; set; }
        public string HashKey { get; set; }
    }
}
