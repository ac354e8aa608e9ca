/*
 * Row type for USP_GetBandDetail, holding one band with its category, owner, media counts, ratings
 * and embedded lists.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBandDetail_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// SubCategoryId is nullable while CategoryId is not, so a row can come back without a
        /// subcategory.
        /// </summary>
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string BandDescription { get; set; }
        public int CreatedDate { get; set; }
        public string BandMember { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public long FavouriteBandid { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public Nullable<int> BandLoveCount { get; set; }
        /// <summary>
        /// RecordCount and VideoCount are non-nullable. ImagesCount and BandLoveCount are nullable
        /// and need a HasValue check.
        /// </summary>
        public int RecordCount { get; set; }
        public int VideoCount { get; set; }
        public Nullable<int> ImagesCount { get; set; }
        public string SounCloudID { get; set; }
        public string YouTubeID { get; set; }
        /// <summary>
        /// SoundCloudTrackList, YouTubeVideoList, BandMember and UserRatingDetail are single
        /// strings, separate from SounCloudID and YouTubeID.
        /// </summary>
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
        public string UserRatingDetail { get; set; }
        public string BandOwnerName { get; set; }
        public long BandOwnerId { get; set; }
    }
}
