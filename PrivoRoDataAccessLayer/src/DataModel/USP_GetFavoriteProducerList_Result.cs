/*
 * Row type for USP_GetFavoriteProducerList, holding one producer with company profile, links,
 * contact, location, rating and favorite data.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFavoriteProducerList_Result
    {
        public long ProducerId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDetail { get; set; }
        public string ProfileImageURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        /// <summary>
        /// ProfileImageLastUpdated, CreatedDate and ModifiedDate are ints, and only the first is
        /// nullable.
        /// </summary>
        public Nullable<int> ProfileImageLastUpdated { get; set; }
        /// <summary>
        /// ContactEmailId and ContactPhoneId are nullable. LocationId is a required long, even
        /// though the address columns further down are all nullable.
        /// </summary>
        public Nullable<long> ContactEmailId { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public long LocationId { get; set; }
        public string LinkedInProfileId { get; set; }
        public string FacebookProfileId { get; set; }
        public string WebsiteLink { get; set; }
        public string OtherLink { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Active is a bool?, so a null has to be handled apart from false.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        /// <summary>
        /// ServiceList and UserRating come back as single strings.
        /// </summary>
        public string ServiceList { get; set; }
        /// <summary>
        /// FavouriteProducerId and UserId are non-nullable longs and are required in every row.
        /// </summary>
        public long FavouriteProducerId { get; set; }
        /// <summary>
        /// AvgRating is a float? here, unlike the equipment list rows, where it is a non-nullable
        /// float.
        /// </summary>
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
        public string ProducerName { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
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
