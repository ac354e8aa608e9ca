/*
 * Describes one performance listing: owning module and owner, title and description, date range
 * and start time as nullable ints, a free-event flag with adult and child price bands, contact
 * email and phone with their ids, a location, booking link, extra info and media as strings,
 * ratings, and the user's interest record.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMyPerformanceList_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string ModuleName { get; set; }
        public long UserId { get; set; }
        public string OwnerName { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// The four rates below are nullable doubles giving lowest and highest bands for adults and
        /// for children; this type does not check that the lowest stays under the highest or that a
        /// free event carries no rates.
        /// </summary>
        public bool IsFreeEvent { get; set; }
        public Nullable<double> AdultRateLowest { get; set; }
        public Nullable<double> AdultRateHighest { get; set; }
        public Nullable<double> ChildRateLowrest { get; set; }
        public Nullable<double> ChildRateHighest { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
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
        public string BookingLink { get; set; }
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// A single string, so any list of media items in it is split by the consumer.
        /// </summary>
        public string Media { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
        /// <summary>
        /// InterestId and InterestType are non-nullable, unlike the module, location and contact
        /// ids above, so every row holds values for them.
        /// </summary>
        public long InterestId { get; set; }
        public int InterestType { get; set; }
    }
}
