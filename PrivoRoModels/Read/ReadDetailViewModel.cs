/*
 * One article with picture URLs, counters, average rating and an embedded RatingViewModel; the
 * article operations answer it, and AddNewArticle and UpdateArticleDetail take it as input.
 */
using PrivoRo.Models.Rating;

namespace PrivoRo.Models.Read
{
    public class ReadDetailViewModel
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string Description { get; set; }
        public string RelatedLink { get; set; }
        public string PicURL { get; set; }
        public string PicURL_S { get; set; }
        public string PicURL_T { get; set; }
        public int TotalViewCount { get; set; }
        public int CreatedDate { get; set; }
        /// <summary>
        /// An int here, whereas AdvancedSpaceViewModel.Publish is a bool.
        /// </summary>
        public int Publish { get; set; }
        public float AvgRating { get; set; }
        public RatingViewModel UserRating { get; set; }
        public long FavouriteId { get; set; }
        public long OwnerId { get; set; }
        public string OwnerName { get; set; }
    }
}
