/*
 * Holds one row of a producer search result as settable properties with no behaviour: company
 * profile, social links, rating, contact details and one flattened location. It declares the same
 * properties with the same types as the last-visit producer detail result, only in a different
 * order, so the two line up by property name rather than by position.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFindProducerList_Result
    {
        public long ProducerId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDetail { get; set; }
        public string ProfileImageURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        public Nullable<int> ProfileImageLastUpdated { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string LinkedInProfileId { get; set; }
        public string FacebookProfileId { get; set; }
        public string WebsiteLink { get; set; }
        public string OtherLink { get; set; }
        public string IPAddress { get; set; }
        public Nullable<bool> Active { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        /// <summary>
        /// ServiceList is one string, so any list inside it must be split by the reader.
        /// </summary>
        public string ServiceList { get; set; }
        /// <summary>
        /// FavouriteProducerId and LocationId are non-nullable longs, so an unset value reads as 0
        /// and cannot be told apart from a stored zero.
        /// </summary>
        public long FavouriteProducerId { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
        public string ProducerName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public long LocationId { get; set; }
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
        public long UserId { get; set; }
    }
}
