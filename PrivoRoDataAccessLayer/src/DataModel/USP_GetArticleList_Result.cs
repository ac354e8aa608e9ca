/*
 * Row type for USP_GetArticleList, with each property filled from the column of the same name.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetArticleList_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        /// <summary>
        /// FavoriteArticleId is a non-nullable long, so the procedure must supply a value for it in
        /// every row.
        /// </summary>
        public long FavoriteArticleId { get; set; }
        public string PostedBy { get; set; }
        /// <summary>
        /// AvgRating may be null, while UserRating stays a raw string.
        /// </summary>
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }
}
