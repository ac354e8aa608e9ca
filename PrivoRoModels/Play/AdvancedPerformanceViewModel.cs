/*
 * A performance as listed. It holds the owner and an optional linked module, the title and
 * description, the date range and start time, a free flag and adult and child price ranges.
 * Contact and location appear both by id and as detail objects, along with images, the average and
 * a single rating, one interest record, and the going, maybe and not going counts.
 */
using System.Collections.Generic;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Play
{
    public class AdvancedPerformanceViewModel
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        /// <summary>
        /// ModuleId, EmailAddressId, PhoneNumberId and TeacherProfileId are nullable and can be
        /// null, while LocationId is a plain long that defaults to 0.
        /// </summary>
        public long? ModuleId { get; set; }
        public string ModuleName { get; set; }
        public long UserId { get; set; }
        public string OwnerName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int DateRangeStart { get; set; }
        public int DateRangeEnd { get; set; }
        public int StartTime { get; set; }
        /// <summary>
        /// FreeEvent is an int flag, and the four rate fields beside it are stored separately and
        /// not cleared by it here.
        /// </summary>
        public int FreeEvent { get; set; }
        public float AdultRateLowest { get; set; }
        public float AdultRateHighest { get; set; }
        public float ChildRateLowest { get; set; }
        public float ChildRateHighest { get; set; }
        public long? EmailAddressId { get; set; }
        public long? PhoneNumberId { get; set; }
        public long LocationId { get; set; }
        public string BookingLink { get; set; }
        public long? TeacherProfileId { get; set; }
        public float AverageRating { get; set; }
        public RatingViewModel UserRating { get; set; }
        public UserLocationViewModel ItemLocation { get; set; }
        public UserEmailIdViewModel ItemEmailDetail { get; set; }
        public UserPhoneViewModel ItemPhoneDetail { get; set; }
        public List<MediaViewModel> ImageList { get; set; }
        public List<AdditionalInfoViewModel> AdditionalInfo { get; set; }
        /// <summary>
        /// InterestId and InterestType describe one interest record, while the three counts below
        /// are separate ints not derived from it in this class.
        /// </summary>
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        public bool Publish { get; set; }
        public int GoingCount { get; set; }
        public int MayBeCount { get; set; }
        public int NotGoingCount { get; set; }
    }
}
