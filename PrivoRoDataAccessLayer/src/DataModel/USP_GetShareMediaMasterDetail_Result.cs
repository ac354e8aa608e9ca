/*
 * Holds one row made of an optional band id, a band title and a band member string. The id is
 * long? and both strings may be null.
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
    public class USP_GetShareMediaMasterDetail_Result
    {
        public Nullable<long> BandId { get; set; }
        public string BandTitle { get; set; }
        public string BandMember { get; set; }
    }
}
