/*
 * Holds one space's detail row: description, timings, flattened location and contact columns, rent
 * detail, media, rating, favourite, meeting data and owner. Beyond the space search results it
 * adds IsDeleted and OwnerDeleted. Its CreatedDate is a plain long, so a missing created date
 * cannot be held here.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitSpaceDetail_Result
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Space_Area { get; set; }
        public string Capacity { get; set; }
        public Nullable<bool> Wifi { get; set; }
        public Nullable<bool> Parking { get; set; }
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        public Nullable<System.DateTime> AvailableFrom { get; set; }
        public long UserId { get; set; }
        public bool Publish { get; set; }
        public long CreatedDate { get; set; }
        public Nullable<long> LocationId { get; set; }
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
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        /// <summary>
        /// RentDetail, Media and MeetingScheduled are single strings, so any structure inside them
        /// is parsed by the reader.
        /// </summary>
        public string RentDetail { get; set; }
        public string Media { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
        public long FavouriteId { get; set; }
        /// <summary>
        /// IsDeleted is a plain bool while OwnerDeleted is nullable, so the owner flag can be
        /// absent but the space flag cannot.
        /// </summary>
        public bool IsDeleted { get; set; }
        public string OwnerName { get; set; }
        public Nullable<bool> OwnerDeleted { get; set; }
        public string MeetingScheduled { get; set; }
    }
}
