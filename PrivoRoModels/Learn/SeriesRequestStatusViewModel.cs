/*
 * Status of one request to join a series, with its status code, the request date and the optional
 * reject, approve and drop details.
 */
namespace PrivoRo.Models.Learn
{
    public class SeriesRequestStatusViewModel
    {
        public long JoinedRequestId { get; set; }
        public int RequestStatus { get; set; }
        /// <summary>
        /// RequestDate is a plain int, while the reject, approve and drop dates are nullable, so a
        /// request that never reached those steps can carry null.
        /// </summary>
        public int RequestDate { get; set; }
        public int? RejectedDate { get; set; }
        public int? ApprovedDate { get; set; }
        public int? DroppedDate { get; set; }
        public long? DroppedBy { get; set; }
        public int DroppedType { get; set; }
        public string DroppedByName { get; set; }
        public string DroppedReason { get; set; }
    }
}
