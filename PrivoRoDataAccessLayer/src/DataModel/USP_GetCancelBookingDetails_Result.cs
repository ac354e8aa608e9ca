/*
 * Row type for USP_GetCancelBookingDetails. It has the same user, payment profile, date, room and
 * building fields as USP_GetBuyLuteAndPaymentProfileDetails_Result, but is keyed by an int
 * BookingId and carries CancelCharges.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetCancelBookingDetails_Result
    {
        public int BookingId { get; set; }
        public Nullable<long> UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string UserCustomerProfileId { get; set; }
        public string UserPaymentProfileList { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public string RoomTitle { get; set; }
        public string BuildingTitle { get; set; }
        /// <summary>
        /// CancelCharges is a string, so any amount inside it must be parsed before arithmetic.
        /// </summary>
        public string CancelCharges { get; set; }
    }
}
