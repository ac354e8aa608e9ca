/*
 * One student's membership record in a series. It holds the student's identity and pictures, a
 * status code, the request, reject, approve and drop details, and the created and modified audit
 * fields.
 */
namespace PrivoRo.Models.Learn
{
    public class SeriesStudentViewModel
    {
        public long UserJoinedSeriesId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        /// <summary>
        /// Status is a short here but an int in SeriesStudentsRequestViewModel, so copying from
        /// that class into this one needs an explicit cast.
        /// </summary>
        public short Status { get; set; }
        /// <summary>
        /// Unlike in SeriesRequestStatusViewModel, RequestDate is nullable here.
        /// </summary>
        public int? RequestDate { get; set; }
        public int? RejectedDate { get; set; }
        public int? ApprovedDate { get; set; }
        public int? DroppedDate { get; set; }
        public long? DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public long ModifiedBy { get; set; }
    }
}
