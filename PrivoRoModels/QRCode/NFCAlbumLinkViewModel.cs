/*
 * Request of SaveNFCAlbumLinkDetail, pairing a card UID with an int album id and a hash key.
 */
namespace PrivoRo.Models.QRCode
{
    public class NFCAlbumLinkViewModel
    {
        public string NFCUID { get; set; }
        public int AlbumId { get; set; }
        public string LinkHashKey { get; set; }
    }
}
