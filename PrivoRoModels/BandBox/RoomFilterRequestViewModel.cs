/*
 * Room search in one building over an int date range, with a list of room type numbers.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.BandBox
{
    public class RoomFilterRequestViewModel
    {
        public int BuildingId { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public List<int> RoomType { get; set; }
    }
}
