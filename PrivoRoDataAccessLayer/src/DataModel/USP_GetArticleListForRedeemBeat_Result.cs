/*
 * Row type for USP_GetArticleListForRedeemBeat. Unlike USP_GetArticleList_Result, it carries
 * Publish and has no FavoriteArticleId.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetArticleListForRedeemBeat_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        /// <summary>
        /// TotalViewCount, CreatedDate and Publish are nullable here, so callers check HasValue
        /// before reading Value.
        /// </summary>
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }
}
