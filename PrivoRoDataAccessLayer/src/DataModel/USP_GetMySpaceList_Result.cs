namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    /// <summary>
    /// Row shape returned by USP_GetMySpaceList: one booked room of the user with its booking, its
    /// building's title, and media and amenities as XML lists.
    /// </summary>
    public partial class USP_GetMySpaceList_Result
    {
        public Nullable<int> RoomId { get; set; }
        public int building_id { get; set; }
        public string BuildingTitle { get; set; }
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
        public int BookingId { get; set; }
        public int BookingDate { get; set; }
        public int BookedStartDate { get; set; }
        public int BookedEndDate { get; set; }
        public int BookingStatus { get; set; }
        public string MediaList { get; set; }
        public string RoomAmenities { get; set; }
    }
}
