/*
 * One room of a building with its seat range, type number, dimension text, time window and monthly
 * rent. It also holds lists of media, bookings and amenities.
 */
using System.Collections.Generic;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Media;

namespace PrivoRo.Models.BandBox
{
    public class RoomViewModel
    {
        public int RoomId { get; set; }
        public string RoomTitle { get; set; }
        public int BuildingId { get; set; }
        /// <summary>
        /// SeatsRangeStart and SeatsRangeEnd give the lower and upper seat count as two ints.
        /// </summary>
        public int SeatsRangeStart { get; set; }
        public int SeatsRangeEnd { get; set; }
        public int RoomType { get; set; }
        public string Dimension { get; set; }
        public int TimeStart { get; set; }
        public int TimeEnd { get; set; }
        /// <summary>
        /// MonthlyRent is a float with no currency, unlike the Money type used for sale prices.
        /// </summary>
        public float MonthlyRent { get; set; }
        public int DateEntered { get; set; }
        public int DateModified { get; set; }
        public int JoinWaitingList { get; set; }
        public List<MediaViewModel> MediaList { get; set; }
        public List<BookingViewModel> BookingDetails { get; set; }
        public List<AmenityViewModel> Amenities { get; set; }
    }
}
