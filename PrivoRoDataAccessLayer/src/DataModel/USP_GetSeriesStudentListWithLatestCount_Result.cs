/*
 * Holds one student-in-series row: the join id, the student's id, name and pictures, a short
 * status, request, rejection, approval and drop dates, drop details and audit fields. It declares
 * exactly the same members in the same order as USP_GetSeriesStudentList_Result, yet the two are
 * distinct types with no conversion between them.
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
    public class USP_GetSeriesStudentListWithLatestCount_Result
    {
        public long UserJoinedSeriesId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        /// <summary>
        /// Status is a short, and the optional dates beside it are int? members that read null on a
        /// new instance.
        /// </summary>
        public short Status { get; set; }
        public Nullable<int> RequestDate { get; set; }
        public Nullable<int> RejectedDate { get; set; }
        public Nullable<int> ApprovedDate { get; set; }
        public Nullable<int> DroppedDate { get; set; }
        public Nullable<long> DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        public int CreatedDate { get; set; }
        public Nullable<int> ModifiedDate { get; set; }
        public Nullable<long> ModifiedBy { get; set; }
    }
}
