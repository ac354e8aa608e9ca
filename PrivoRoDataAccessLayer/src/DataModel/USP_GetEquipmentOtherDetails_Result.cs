/*
 * Row type for USP_GetEquipmentOtherDetails, pairing an equipment Description with one rating's
 * fields.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetEquipmentOtherDetails_Result
    {
        public string Description { get; set; }
        /// <summary>
        /// RatingId is non-nullable, while Rating and both dates are nullable ints.
        /// </summary>
        public long RatingId { get; set; }
        public Nullable<int> Rating { get; set; }
        public string RatingTitle { get; set; }
        public string RatingDescription { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<int> ModifiedDate { get; set; }
    }
}
