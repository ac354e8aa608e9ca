/*
 * A producer profile with nested location, email, phone, rating and service list, as the find,
 * favorite and last-visit producer operations answer it.
 */
using System.Collections.Generic;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Record
{
    public class AdvancedProducerViewModel
    {
        public long ProducerId { get; set; }
        public string ProducerName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDetail { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        public int ProfilePicLastUpdated { get; set; }
        public string LinkedInProfile { get; set; }
        public string FacebookProfile { get; set; }
        public string WebsiteLink { get; set; }
        public string OtherLink { get; set; }
        public string IPAddress { get; set; }
        public int CreatedDate { get; set; }
        public float AvgRating { get; set; }
        public long FavoriteId { get; set; }
        /// <summary>
        /// Each id below has a nested object beside it: LocationId with ProducerLocation,
        /// ContactEmailId with ItemEmailDetail, ContactPhoneId with ItemPhoneDetail. Both are sent,
        /// so they can be read without a second lookup.
        /// </summary>
        public long LocationId { get; set; }
        public UserLocationViewModel ProducerLocation { get; set; }
        public long ContactEmailId { get; set; }
        public UserEmailIdViewModel ItemEmailDetail { get; set; }
        public long ContactPhoneId { get; set; }
        public UserPhoneViewModel ItemPhoneDetail { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// The embedded RatingViewModel; AvgRating above is a separate float value.
        /// </summary>
        public RatingViewModel UserRatingDetail { get; set; }
        /// <summary>
        /// Same ProducerServicesViewModel items that CreateProducerService and
        /// UpdateProducerService take.
        /// </summary>
        public List<ProducerServicesViewModel> ServiceList { get; set; }
    }
}
