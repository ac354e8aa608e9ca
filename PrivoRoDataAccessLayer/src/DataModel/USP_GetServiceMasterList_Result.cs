/*
 * Holds one service row: id, name, an active flag, an optional display sequence, creator id and
 * int-typed created date. DisplaySequence is nullable, so code that sorts or compares by it must
 * handle null.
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
    public class USP_GetServiceMasterList_Result
    {
        public int Id { get; set; }
        public string ServiceName { get; set; }
        public bool Active { get; set; }
        public Nullable<int> DisplaySequence { get; set; }
        public long CreatedBy { get; set; }
        public int CreatedDate { get; set; }
    }
}
