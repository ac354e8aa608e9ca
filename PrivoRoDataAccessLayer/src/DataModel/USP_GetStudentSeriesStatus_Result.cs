/*
 * Holds one student's status in a series: the join id, a short status, optional request,
 * rejection, approval and drop dates, who dropped and why, and a required created date. These
 * match the status members of USP_GetSeriesStudentList_Result, without the user, picture and
 * modified fields.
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
    public class USP_GetStudentSeriesStatus_Result
    {
        public long UserJoinedSeriesId { get; set; }
        public short Status { get; set; }
        public Nullable<int> RequestDate { get; set; }
        public Nullable<int> RejectedDate { get; set; }
        public Nullable<int> ApprovedDate { get; set; }
        public Nullable<int> DroppedDate { get; set; }
        public Nullable<long> DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        public int CreatedDate { get; set; }
    }
}
