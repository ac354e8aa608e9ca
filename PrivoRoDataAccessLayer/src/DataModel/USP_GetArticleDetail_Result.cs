/*
 * Row type for USP_GetArticleDetail, holding one article with its author, picture URLs, view
 * count, publish flag and rating fields.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetArticleDetail_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public string RelatedLink { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        /// <summary>
        /// CreatedDate is a plain int, so any date conversion is left to the caller.
        /// </summary>
        public int CreatedDate { get; set; }
        public long ModifiedBy { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public long FavoriteArticleId { get; set; }
        public int TotalViewed { get; set; }
        public bool Publish { get; set; }
        /// <summary>
        /// AvgRating is null when its column is NULL. UserRating is a string whose content this
        /// type does not interpret.
        /// </summary>
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }
}
