/*
 * Holds one row describing a play as plain settable properties: its module link, date range, rate
 * bands, contact and location columns, media, rating, owner and interest fields. Its members and
 * their types are the same as in the performance search and line-up performance results. As a
 * separate class, though, it cannot be assigned to either without copying each property.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitPlay_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// Each of the four rate bounds is nullable, so a missing bound is null rather than 0.
        /// IsFreeEvent is a separate non-nullable flag.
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
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public string UserRating { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string OwnerName { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// InterestId and InterestType are non-nullable, so a row without an interest still carries
        /// numbers, 0 by default.
        /// </summary>
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        public bool IsFreeEvent { get; set; }
    }
}
