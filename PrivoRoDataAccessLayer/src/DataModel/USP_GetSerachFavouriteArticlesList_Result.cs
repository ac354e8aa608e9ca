/*
 * Holds one favourite-article search row: article id, title and description, view count, created
 * date, three picture URLs, the favourite id, poster name, average rating and a user rating
 * string.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetSerachFavouriteArticlesList_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public Nullable<long> FavoriteArticleId { get; set; }
        public string PostedBy { get; set; }
        public Nullable<float> AvgRating { get; set; }
        /// <summary>
        /// UserRating is a string, separate from the float? AvgRating, so the caller must parse any
        /// value in it.
        /// </summary>
        public string UserRating { get; set; }
    }
}
