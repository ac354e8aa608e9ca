/*
 * Holds one row that pairs an integer Id with a module type name and a module detail string. It
 * has no logic beyond three settable properties.
 */
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetRedeemBeatsMasterDetail_Result
    {
        public int Id { get; set; }
        public string RedeemBeatModuleType { get; set; }
        public string ModuleDetail { get; set; }
    }
}
