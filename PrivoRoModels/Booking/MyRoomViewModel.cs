/*
 * A booked room: the room's details as in RoomViewModel, plus its building's title. It adds the
 * booking's id, agreement link, dates and status, and lists of media and amenities.
 */
using System.Collections.Generic;
using PrivoRo.Models.Media;

namespace PrivoRo.Models.Booking
{
    public class MyRoomViewModel
    {
        public int RoomId { get; set; }
        public string RoomTitle { get; set; }
        public int BuildingId { get; set; }
        public string BuildingTitle { get; set; }
        public int SeatsRangeStart { get; set; }
        public int SeatsRangeEnd { get; set; }
        public int RoomType { get; set; }
        public string Dimension { get; set; }
        public int TimeStart { get; set; }
        public int TimeEnd { get; set; }
        public float MonthlyRent { get; set; }
        public int DateEntered { get; set; }
        public int DateModified { get; set; }
        /// <summary>
        /// BookingId through BookingStatus describe the booking, separate from the room's own
        /// DateEntered and DateModified.
        /// </summary>
        public int BookingId { get; set; }
        public string BookedAgreementLink { get; set; }
        public int BookingDate { get; set; }
        public int BookedStartDate { get; set; }
        public int BookedEndDate { get; set; }
        public int BookingStatus { get; set; }
        public List<MediaViewModel> MediaList { get; set; }
        public List<AmenityViewModel> Amenities { get; set; }
    }
}
