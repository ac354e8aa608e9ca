/*
 * A space with rent, rating, location, contacts, images, owner and a scheduled meeting, as the
 * find, favorite, user and last-visit space operations answer it.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Space
{
    public class AdvancedSpaceViewModel
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string SpaceArea { get; set; }
        public string Capacity { get; set; }
        public IsYesNo WiFi { get; set; }
        public IsYesNo Parking { get; set; }
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        public string AvailableDate { get; set; }
        /// <summary>
        /// A long here, while the producer and rating models keep CreatedDate as an int.
        /// </summary>
        public long CreatedDate { get; set; }
        public float AverageRating { get; set; }
        public List<SpaceRentViewModel> RentDetail { get; set; }
        public RatingViewModel UserRating { get; set; }
        /// <summary>
        /// Nested objects, where SpaceViewModel, the input of AddSpace and UpdateSpace, carries
        /// only the ids.
        /// </summary>
        public UserLocationViewModel ItemLocation { get; set; }
        public UserEmailIdViewModel ItemEmailDetail { get; set; }
        public UserPhoneViewModel ItemPhoneDetail { get; set; }
        public List<MediaViewModel> SpaceImageList { get; set; }
        public long FavoriteId { get; set; }
        public long UserId { get; set; }
        public string OwnerName { get; set; }
        /// <summary>
        /// Holds a SpaceScheduleMeetingViewModel, with contacts as email and phone text.
        /// </summary>
        public SpaceScheduleMeetingViewModel MeetingScheduled { get; set; }
        /// <summary>
        /// A bool here, whereas ReadDetailViewModel.Publish is an int.
        /// </summary>
        public bool Publish { get; set; }
    }
}
