using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Utilities;
using NLog;
using System.Data.SqlClient;

namespace PrivoRo.DataAccessLayer.Billing
{
    /// <summary>
    /// Holds only an entity context and a logger. It has no data access methods yet.
    /// </summary>
    public class BillingDAL
    {
        //Create instance of Class library
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// To initialize connection at the time of object instance creation
        /// </summary>
        public BillingDAL()
        {
            // The context is opened when the object is constructed and held for the object's
            // lifetime, the same as in the other DAL classes.
            _dbContext = new PrivoRoEntities();
        }
    }
}
