/*
 * Holds one row that joins a lesson's details with a series' schedule, pricing and beats terms, a
 * student's join status, an average rating and a flattened location. LD-prefixed members carry the
 * lesson's publish and audit data and SD-prefixed members the series' data. Every value-typed
 * member is nullable, so each one reads null on a new instance and needs a HasValue check or
 * GetValueOrDefault before use. The date and time members are int? rather than DateTime, so
 * converting them happens outside this class.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetTeacherLessonsDetail_Result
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
        public Nullable<long> UserId { get; set; }
        public Nullable<bool> IsPrivateLesson { get; set; }
        public Nullable<bool> LDPublish { get; set; }
        /// <summary>
        /// The LD audit members come in created/modified date and by pairs, with dates as int? and
        /// user ids as long?.
        /// </summary>
        public Nullable<int> LDCreatedDate { get; set; }
        public Nullable<long> LDCreatedBy { get; set; }
        public Nullable<int> LDModifiedDate { get; set; }
        public Nullable<long> LDModifiedBy { get; set; }
        public string TeacherName { get; set; }
        public Nullable<long> SeriesId { get; set; }
        public string SeriesName { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> SeriesStartDate { get; set; }
        public Nullable<int> SeriesEndDate { get; set; }
        public Nullable<int> TimingFrom { get; set; }
        public Nullable<int> TimingEnd { get; set; }
        public Nullable<int> RepeatTypeId { get; set; }
        /// <summary>
        /// The seven day flags are separate bool? members, so finding class days means testing each
        /// one with == true, which treats null like false.
        /// </summary>
        public Nullable<bool> Sun_Class { get; set; }
        public Nullable<bool> Mon_Class { get; set; }
        public Nullable<bool> Tue_Class { get; set; }
        public Nullable<bool> Wed_Class { get; set; }
        public Nullable<bool> Thu_Class { get; set; }
        public Nullable<bool> Fri_Class { get; set; }
        public Nullable<bool> Sat_Class { get; set; }
        /// <summary>
        /// CostPerClass, SeriesCost, Discount and BeatsPerClass are double? while Latitude and
        /// Logitude are decimal?, so mixing them needs an explicit cast. Lifted arithmetic with any
        /// null operand, such as CostPerClass * TotalClasses when either is null, yields null.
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
        public Nullable<int> SDCreatedDate { get; set; }
        public Nullable<long> SDCreatedBy { get; set; }
        public Nullable<int> SDModifiedDate { get; set; }
        public Nullable<long> SDModifiedBy { get; set; }
        /// <summary>
        /// SeriesStudentsCount is a string, not a number, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        public string SeriesStudentsCount { get; set; }
        /// <summary>
        /// Status through DroppedReason describe one student's join state, and all of them read
        /// null on a new instance.
        /// </summary>
        public Nullable<short> Status { get; set; }
        public Nullable<int> RequestDate { get; set; }
        public Nullable<int> RejectedDate { get; set; }
        public Nullable<int> ApprovedDate { get; set; }
        public Nullable<int> DroppedDate { get; set; }
        public Nullable<long> DroppedBy { get; set; }
        public string DroppedReason { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        /// <summary>
        /// Latitude and Logitude are decimal?, unlike the double? prices above.
        /// </summary>
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> UserJoinedSeriesId { get; set; }
    }
}
