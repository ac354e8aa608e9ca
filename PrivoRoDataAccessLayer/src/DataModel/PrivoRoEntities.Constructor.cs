/*
 * Opens the context through the configuration connection string named PrivoRoEntities and throws
 * UnintentionalCodeFirstException if code-first model building is attempted, so the model mapping
 * must come from that connection string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class PrivoRoEntities : DbContext
    {
        public PrivoRoEntities()
            : base("name=PrivoRoEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    }
}
