/*
 * A building's full detail: address and coordinates, launch date with its reason, summary and
 * floor plan file. It also holds lists of media, room types, amenities, guides, information
 * entries and support team members.
 */
using System.Collections.Generic;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Media;

namespace PrivoRo.Models.BandBox
{
    public class BuildingViewModel
    {
        public int BuildingId { get; set; }
        public string Title { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Lat and Lng are decimal, like GeoLocationViewModel's Latitude and Longitude, not float
        /// or double.
        /// </summary>
        public decimal Lat { get; set; }
        public decimal Lng { get; set; }
        /// <summary>
        /// LanuchDate is an int, like the other dates in these models, and LanuchDateReason goes
        /// with it.
        /// </summary>
        public int LanuchDate { get; set; }
        public string LanuchDateReason { get; set; }
        public string Summary { get; set; }
        public string FloorPlanPDF { get; set; }
        public List<MediaViewModel> MediaList { get; set; }
        public List<RoomTypeViewModel> RoomTypeList { get; set; }
        public List<AmenityViewModel> AmenitiesList { get; set; }
        public List<BuildingGuideViewModel> BuildingGuideList { get; set; }
        public List<BuildingInfoViewModel> BuildingInfoList { get; set; }
        public List<BuildingSupportTeamViewModel> SupportTeamList { get; set; }
    }
}
