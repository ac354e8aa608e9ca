/*
 * Filter of GetFindSpaceList and GetFindSpaceListByFilter.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Space
{
    public class SpaceFilterViewModel
    {
        public string PostalCode { get; set; }
        public int Rating { get; set; }
        /// <summary>
        /// Rent and capacity each come as a Start and End int pair.
        /// </summary>
        public int RentStart { get; set; }
        public int RentEnd { get; set; }
        public int CapacityStart { get; set; }
        public int CapacityEnd { get; set; }
        /// <summary>
        /// Two independent bools; nothing in the type stops both being true at once.
        /// </summary>
        public bool SortByRecent { get; set; }
        public bool SortByRating { get; set; }
        public GeoLocationViewModel UserLocation { get; set; }
    }
}
