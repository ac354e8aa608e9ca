/*
 * Holds only a card UID; request of SaveSongCardUID and GetAlbumList_ToWriteNFC.
 */
namespace PrivoRo.Models.QRCode
{
    public class NFCCardVeiwModel
    {
        public string NFCUID { get; set; }
    }
}
