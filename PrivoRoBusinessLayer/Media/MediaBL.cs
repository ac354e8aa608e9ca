using PrivoRo.DataAccessLayer.Media;

namespace PrivoRo.BusinessLayer.Media
{
    public class MediaBL
    {
        private MediaDAL _MediaDAL;

        public MediaBL()
        {
            _MediaDAL = new MediaDAL();
        }
    }
}
