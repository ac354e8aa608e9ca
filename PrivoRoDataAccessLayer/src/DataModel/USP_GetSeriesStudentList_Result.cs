/*
 * Holds one student-in-series row: the join id, the student's id, name and pictures, a short
 * status, the dated request, rejection, approval and drop steps, who dropped and why, and creation
 * and modification audit fields.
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
    public class USP_GetSeriesStudentList_Result
    {
        public long UserJoinedSeriesId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public short Status { get; set; }
        public Nullable<int> RequestDate { get; set; }
        public Nullable<int> RejectedDate { get; set; }
        public Nullable<int> ApprovedDate { get; set; }
        public Nullable<int> DroppedDate { get; set; }
        public Nullable<long> DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        /// <summary>
        /// CreatedDate is the only non-nullable date, so it reads 0 when unset while the other
        /// dates read null.
        /// </summary>
        public int CreatedDate { get; set; }
        public Nullable<int> ModifiedDate { get; set; }
        public Nullable<long> ModifiedBy { get; set; }
    }
}
