/*
 * Row type for USP_GetBuyLuteAndPaymentProfileDetails, joining a transaction with user contact,
 * payment profile, room and building data.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBuyLuteAndPaymentProfileDetails_Result
    {
        public long TransactionId { get; set; }
        public Nullable<long> UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// UserCustomerProfileId, UserPaymentProfileList and FirstPaymentDetail are all strings.
        /// </summary>
        public string UserCustomerProfileId { get; set; }
        public string UserPaymentProfileList { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable ints, while UserId is a long? and may be null.
        /// </summary>
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public string RoomTitle { get; set; }
        public string BuildingTitle { get; set; }
        public string FirstPaymentDetail { get; set; }
    }
}
