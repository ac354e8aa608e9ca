/*
 * Row type for USP_GetBandsThumnailViewList, a compact band row with category, owner and picture
 * URLs.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBandsThumnailViewList_Result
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
        /// FavouriteBandid is a non-nullable long, so every row must carry a value for it.
        /// </summary>
        public long FavouriteBandid { get; set; }
        public string BandOwnerName { get; set; }
        /// <summary>
        /// BandRating is a double?, while USP_GetBandDetail_Result uses float? for AvgRating, so
        /// copying a value into that type needs an explicit cast.
        /// </summary>
        public Nullable<double> BandRating { get; set; }
    }
}
