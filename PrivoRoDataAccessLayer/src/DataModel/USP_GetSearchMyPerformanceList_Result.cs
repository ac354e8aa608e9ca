/*
 * Holds one performance row: the play's module, title and description, date range and start time,
 * adult and child price ranges, contact and location ids, booking link and extra info, publish
 * flag and audit fields. It then carries the flattened location, contact text, media and rating
 * strings, owner and module names, an interest id and type, and a free-event flag. All members are
 * plain settable properties with no logic.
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
    public class USP_GetSearchMyPerformanceList_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        /// <summary>
        /// The date range and start time are nullable ints rather than DateTime values, so
        /// converting them is left to the caller.
        /// </summary>
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// The adult and child rates form lowest/highest pairs, and each member can be null on its
        /// own. A range check must therefore test both HasValue flags; lifted comparison such as
        /// low &lt;= high is false when either side is null.
        /// </summary>
        public Nullable<double> AdultRateLowest { get; set; }
        public Nullable<double> AdultRateHighest { get; set; }
        public Nullable<double> ChildRateLowrest { get; set; }
        public Nullable<double> ChildRateHighest { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public Nullable<long> LocationId { get; set; }
        public string BookingLink { get; set; }
        public string AdditionalInfo { get; set; }
        public bool Publish { get; set; }
        public long UserId { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public Nullable<long> ModifiedByUser { get; set; }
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
        /// Latitude and Logitude are decimal? while the rates are double?, so arithmetic mixing
        /// them needs an explicit cast, since C# has no implicit conversion between decimal and
        /// double.
        /// </summary>
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        /// <summary>
        /// Media and UserRating are single strings, so the caller must parse any structure in them.
        /// </summary>
        public string Media { get; set; }
        public string UserRating { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string OwnerName { get; set; }
        public string ModuleName { get; set; }
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        public bool IsFreeEvent { get; set; }
    }
}
