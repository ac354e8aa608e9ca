using PrivoRo.DataAccessLayer;

namespace PrivoRo.BusinessLayer
{
    public class QRCodeAlbumBL
    {
        private QRCodeAlbumDAL _QRCodeAlbumDAL;

        public QRCodeAlbumBL()
        {
            _QRCodeAlbumDAL = new QRCodeAlbumDAL();
        }
    }
}
