/*
 * Row type for USP_GetBandListForRedeemBeat. It is like USP_GetBandsThumnailViewList_Result but
 * has no FavouriteBandid or BandOwnerName.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBandListForRedeemBeat_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public long UserId { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public int CreatedDate { get; set; }
        /// <summary>
        /// BandRating is a double? here, while USP_GetBandDetail_Result keeps its AvgRating as a
        /// float?.
        /// </summary>
        public Nullable<double> BandRating { get; set; }
    }
}
