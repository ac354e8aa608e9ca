/*
 * Row type for USP_GetBuildingDetail, holding one building with its address, coordinates and
 * several embedded lists. Its property names keep the lower-case column names.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBuildingDetail_Result
    {
        public int id { get; set; }
        public string title { get; set; }
        public string street { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        public string zip { get; set; }
        /// <summary>
        /// lat and lng are decimal? values and are null when their columns are NULL.
        /// </summary>
        public Nullable<decimal> lat { get; set; }
        public Nullable<decimal> lng { get; set; }
        /// <summary>
        /// launch_date is an int?, while date_entered and date_modified are non-nullable ints.
        /// </summary>
        public Nullable<int> launch_date { get; set; }
        public string launch_date_reason { get; set; }
        public string summary { get; set; }
        public int date_entered { get; set; }
        public int date_modified { get; set; }
        public string floor_plan { get; set; }
        /// <summary>
        /// MediaList through SupportTeamList are single strings, so the caller must parse any items
        /// inside them.
        /// </summary>
        public string MediaList { get; set; }
        public string RoomTypeList { get; set; }
        public string AmenitiesList { get; set; }
        public string BuildingGuideList { get; set; }
        public string BuildingInfoList { get; set; }
        public string SupportTeamList { get; set; }
    }
}
