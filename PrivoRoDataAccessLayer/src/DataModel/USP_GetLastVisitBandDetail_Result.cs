/*
 * Holds one band's detail row as settable properties: category names, owner, pictures, favourite
 * id, rating, media counts, and member and media lists as strings.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitBandDetail_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string BandDescription { get; set; }
        public int CreatedDate { get; set; }
        public string BandOwnerName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public long FavouriteBandid { get; set; }
        public Nullable<float> AvgRating { get; set; }
        /// <summary>
        /// The counts mix nullability. BandLoveCount and ImagesCount may be null, while RecordCount
        /// and VideoCount are plain ints that default to 0, so readers must handle both forms.
        /// </summary>
        public Nullable<int> BandLoveCount { get; set; }
        public int RecordCount { get; set; }
        public int VideoCount { get; set; }
        public Nullable<int> ImagesCount { get; set; }
        /// <summary>
        /// BandMember and the track, video and rating fields are single strings, so any list inside
        /// them is split by the reader.
        /// </summary>
        public string BandMember { get; set; }
        public string SounCloudID { get; set; }
        public string YouTubeID { get; set; }
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
        public string UserRatingDetail { get; set; }
        public long BandOwnerId { get; set; }
    }
}
