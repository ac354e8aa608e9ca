/*
 * One class series of a lesson: dates and timing, location, repeat type and weekday flags, and
 * prices in money and in beats. It also holds publish and delete state, a topic id, and student
 * counts. A join request follows with its id, status and dates, and any drop details.
 */
using PrivoRo.Models.Common;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Learn
{
    public class AdvancedSeriesViewModel
    {
        public long SeriesId { get; set; }
        public string SeriesName { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public long LocationId { get; set; }
        public UserLocationViewModel SeriesLocation { get; set; }
        public int TimingFrom { get; set; }
        public int TimingEnd { get; set; }
        public int RepeatTypeId { get; set; }
        /// <summary>
        /// One IsYesNo per weekday, Sunday first, marks the days classes are held.
        /// </summary>
        public IsYesNo SunClass { get; set; }
        public IsYesNo MonClass { get; set; }
        public IsYesNo TueClass { get; set; }
        public IsYesNo WedClass { get; set; }
        public IsYesNo ThuClass { get; set; }
        public IsYesNo FriClass { get; set; }
        public IsYesNo SatClass { get; set; }
        /// <summary>
        /// CostPerClass, SeriesCost and Discount are floats with a CurrencyId; this model does not
        /// derive one from another.
        /// </summary>
        public float CostPerClass { get; set; }
        public float SeriesCost { get; set; }
        public int CurrencyId { get; set; }
        public float Discount { get; set; }
        public int TotalClass { get; set; }
        /// <summary>
        /// BeatsAccepted is IsYesNo; BeatsForClasses is an int count and BeatsPerClass a float.
        /// </summary>
        public IsYesNo BeatsAccepted { get; set; }
        public int BeatsForClasses { get; set; }
        public float BeatsPerClass { get; set; }
        public bool Published { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public long TopicId { get; set; }
        /// <summary>
        /// SeriesStudentsCount is text, while the approved, pending and rejected counts next to it
        /// are ints.
        /// </summary>
        public string SeriesStudentsCount { get; set; }
        public int ApprovedStudents { get; set; }
        public int PendingStudent { get; set; }
        public int RejectedStudents { get; set; }
        public long JoinedRequestId { get; set; }
        public int RequestStatus { get; set; }
        public int RequestDate { get; set; }
        public int RejectedDate { get; set; }
        public int ApprovedDate { get; set; }
        public int DroppedDate { get; set; }
        public long DroppedBy { get; set; }
        public int DroppedType { get; set; }
        public string DroppedByName { get; set; }
        public string DroppedReason { get; set; }
        public SeriesRequestStatusViewModel SeriesRequestStatus { get; set; }
    }
}
