using PrivoRo.DataAccessLayer.Lute;

namespace PrivoRo.BusinessLayer.Lute
{
    public class LuteBL
    {
        private LuteDAL _LuteDAL;

        public LuteBL()
        {
            _LuteDAL = new LuteDAL();
        }
    }
}
