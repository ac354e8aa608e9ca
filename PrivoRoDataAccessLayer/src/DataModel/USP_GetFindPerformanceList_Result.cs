/*
 * Holds one row of a performance search result as plain settable properties, with location,
 * contact, rating and interest columns flattened into the same object. Its property names and
 * types match the last-visit play and line-up performance result classes one for one. The three
 * are still distinct types, so moving a row between them means copying each property.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFindPerformanceList_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        /// <summary>
        /// The date range, start time and the created and modified dates are integers rather than
        /// DateTime values, so any calendar meaning is left to the code that fills and reads them.
        /// </summary>
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// Each rate bound is nullable, so a missing rate reads as null rather than zero.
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
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        public bool IsFreeEvent { get; set; }
    }
}
