/*
 * Holds a single optional int named as a suggested booking slot timestamp. It is null unless set,
 * so callers check HasValue before reading it.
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
    public class USP_GetSuggestedDateTimeToMeet_Result
    {
        public Nullable<int> SuggestedBookingSlotsTimeStamp { get; set; }
    }
}
