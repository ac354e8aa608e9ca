/*
 * Row type for USP_GetAailableTimeForSelectedDate; BookingTimeStamp is null when its column is
 * NULL.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetAailableTimeForSelectedDate_Result
    {
        public Nullable<int> BookingTimeStamp { get; set; }
    }
}
