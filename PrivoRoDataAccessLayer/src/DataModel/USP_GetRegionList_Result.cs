/*
 * Holds one region row: an id and name plus a call-module string and an optional module id.
 * ModuleId is nullable, so callers check HasValue before using it.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetRegionList_Result
    {
        public int RegionId { get; set; }
        public string RegionName { get; set; }
        public string CallModule { get; set; }
        public Nullable<int> ModuleId { get; set; }
    }
}
