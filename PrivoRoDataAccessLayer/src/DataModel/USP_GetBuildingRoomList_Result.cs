/*
 * Row type for USP_GetBuildingRoomList, holding one room of a building with its media, bookings
 * and amenities as strings.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBuildingRoomList_Result
    {
        public int RoomId { get; set; }
        public int building_id { get; set; }
        public string title { get; set; }
        /// <summary>
        /// The seat range bounds and timing bounds are each nullable, so either end can be missing
        /// on its own.
        /// </summary>
        public Nullable<int> seats_range_start { get; set; }
        public Nullable<int> seats_range_end { get; set; }
        public Nullable<int> room_type { get; set; }
        public string dimension { get; set; }
        public Nullable<int> timing_start { get; set; }
        public Nullable<int> timing_end { get; set; }
        /// <summary>
        /// monthly_rent is a non-nullable double. join_waiting is a bool? and is null when its
        /// column is NULL.
        /// </summary>
        public double monthly_rent { get; set; }
        public int date_entered { get; set; }
        public int date_modified { get; set; }
        public string MediaList { get; set; }
        public string BookingDetails { get; set; }
        public string RoomAmenities { get; set; }
        public Nullable<bool> join_waiting { get; set; }
    }
}
