using PrivoRo.DataAccessLayer.User;

namespace PrivoRo.BusinessLayer.User
{
    public class UserBL
    {
        private UserDAL _UserDAL;

        public UserBL()
        {
            _UserDAL = new UserDAL();
        }
    }
}
