/*
 * Joins a lesson, its teacher, one of its series with schedule, pricing and location, and the
 * user's enrolment in that series into a single flat row. Almost every field is nullable, the
 * lesson and series ids included, so consumers must check for null before using any value. Rows of
 * the same lesson share LessonId, so any per-lesson view has to group them.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    /// <summary>
    /// One row per lesson series (lesson columns repeated on every row of the lesson).
    /// </summary>
    public partial class USP_GetMyLessonList_Result
    {
        public Nullable<long> LessonId { get; set; }
        public Nullable<int> CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string LessonName { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        public string Description { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public Nullable<bool> IsPrivateLesson { get; set; }
        public Nullable<bool> LDPublish { get; set; }
        /// <summary>
        /// LD-prefixed flags sit with the lesson columns and SD-prefixed ones with the series
        /// columns, so each level has its own publish and deleted pair.
        /// </summary>
        public Nullable<bool> LDIsDeleted { get; set; }
        public Nullable<long> UserId { get; set; }
        public Nullable<long> TeacherProfileId { get; set; }
        public string TeacherName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        /// <summary>
        /// A plain float, the only value field here without Nullable, so it always holds a number
        /// and cannot report a missing rating as null.
        /// </summary>
        public float AvgRating { get; set; }
        public string UserRating { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string PhoneNo { get; set; }
        public Nullable<long> SeriesId { get; set; }
        public string SeriesName { get; set; }
        /// <summary>
        /// Series dates and class timings are ints, not DateTime; the seven day flags below are
        /// independent nullable bools, one per weekday.
        /// </summary>
        public Nullable<int> SeriesStartDate { get; set; }
        public Nullable<int> SeriesEndDate { get; set; }
        public Nullable<int> TimingFrom { get; set; }
        public Nullable<int> TimingEnd { get; set; }
        public Nullable<int> RepeatTypeId { get; set; }
        public Nullable<bool> Sun_Class { get; set; }
        public Nullable<bool> Mon_Class { get; set; }
        public Nullable<bool> Tue_Class { get; set; }
        public Nullable<bool> Wed_Class { get; set; }
        public Nullable<bool> Thu_Class { get; set; }
        public Nullable<bool> Fri_Class { get; set; }
        public Nullable<bool> Sat_Class { get; set; }
        /// <summary>
        /// Per-class cost, series cost, discount and the beats values are separate doubles with an
        /// int currency id; nothing in this type links them, so any total is computed by the
        /// consumer.
        /// </summary>
        public Nullable<double> CostPerClass { get; set; }
        public Nullable<double> SeriesCost { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public Nullable<double> Discount { get; set; }
        public Nullable<int> TotalClasses { get; set; }
        public Nullable<bool> BeatsAccepted { get; set; }
        public Nullable<int> BeatsForClasses { get; set; }
        public Nullable<double> BeatsPerClass { get; set; }
        public Nullable<bool> SDPublish { get; set; }
        public Nullable<bool> SDIsDeleted { get; set; }
        /// <summary>
        /// A string rather than a number, so it must be parsed before any arithmetic.
        /// </summary>
        public string SeriesStudentsCount { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        /// <summary>
        /// From here on the columns describe the user's join record for the series; all are
        /// nullable, so a row can carry lesson and series data with these left empty.
        /// </summary>
        public Nullable<long> UserJoinedSeriesId { get; set; }
        public Nullable<short> Status { get; set; }
        public Nullable<int> RequestDate { get; set; }
        public Nullable<int> RejectedDate { get; set; }
        public Nullable<int> ApprovedDate { get; set; }
        public Nullable<int> DroppedDate { get; set; }
        public Nullable<long> DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        public Nullable<long> TopicId { get; set; }
    }
}
