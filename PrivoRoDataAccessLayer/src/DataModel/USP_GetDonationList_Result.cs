/*
 * Row type for USP_GetDonationList, holding one donation plan per row, with the same properties as
 * USP_GetDonationDetail_Result.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetDonationList_Result
    {
        public long DonationPlanId { get; set; }
        public long ArtistId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int LutePerMonth { get; set; }
        public int MinMonthSupport { get; set; }
        public bool IsDeleted { get; set; }
        public long CreatedByUser { get; set; }
        public long ModifiedByUser { get; set; }
        /// <summary>
        /// CreatedDate and ModifiedDate are non-nullable ints, not DateTime values.
        /// </summary>
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// AmountPerMonth is a double, while LutePerMonth above is an int.
        /// </summary>
        public double AmountPerMonth { get; set; }
    }
}
