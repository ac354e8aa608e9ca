/*
 * Holds one room row with its building, title, seat range, type, dimension, timing range, monthly
 * rent, int-typed entry and modification dates, and media, booking and amenity text. Member names
 * mix snake_case and PascalCase as declared.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetRooms_Filter_Result
    {
        /// <summary>
        /// RoomId is nullable while building_id is not, so building_id reads 0 when unset whereas
        /// RoomId reads null.
        /// </summary>
        public Nullable<int> RoomId { get; set; }
        public int building_id { get; set; }
        public string title { get; set; }
        public Nullable<int> seats_range_start { get; set; }
        public Nullable<int> seats_range_end { get; set; }
        public Nullable<int> room_type { get; set; }
        public string dimension { get; set; }
        public Nullable<int> timing_start { get; set; }
        public Nullable<int> timing_end { get; set; }
        public double monthly_rent { get; set; }
        public int date_entered { get; set; }
        public int date_modified { get; set; }
        public string MediaList { get; set; }
        /// <summary>
        /// MediaList, BookingDetails and RoomAmenities are each one string, so the caller must
        /// parse any list inside them.
        /// </summary>
        public string BookingDetails { get; set; }
        public string RoomAmenities { get; set; }
        public Nullable<bool> join_waiting { get; set; }
    }
}
