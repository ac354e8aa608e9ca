using PrivoRo.DataAccessLayer.Patronage;

namespace PrivoRo.BusinessLayer.Patronage
{
    public class PatronageBL
    {
        private PatronageDAL _PatronageDAL;

        public PatronageBL()
        {
            _PatronageDAL = new PatronageDAL();
        }
    }
}
