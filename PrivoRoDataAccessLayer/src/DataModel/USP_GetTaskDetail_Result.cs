/*
 * Holds one task row: task id, optional lesson and series ids, the assignee's id, name and
 * pictures, title, optional start and due dates, sample links, status, audit fields, a reply list
 * and a user rating. Start and due dates are int? while the audit dates are plain ints that read 0
 * when unset.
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
    public class USP_GetTaskDetail_Result
    {
        public long Id { get; set; }
        public Nullable<long> LessonId { get; set; }
        public Nullable<long> SeriesId { get; set; }
        public long AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        public string Title { get; set; }
        public Nullable<int> StartDate { get; set; }
        public Nullable<int> DueDate { get; set; }
        /// <summary>
        /// SampleLinks, TaskReplyList and UserRating are single strings, so the caller must parse
        /// any list inside them.
        /// </summary>
        public string SampleLinks { get; set; }
        public int Status { get; set; }
        public int CreatedDate { get; set; }
        public long CreatedBy { get; set; }
        public int ModifiedDate { get; set; }
        public long ModifiedBy { get; set; }
        public string TaskReplyList { get; set; }
        public string UserRating { get; set; }
    }
}
