/*
 * Carries the full view of one band: category and sub-category, title and description, publish
 * flag and creation time as ints, picture URL variants, owner, member list, SoundCloud and YouTube
 * ids with their track and video lists, rating with the viewing user's rating detail, image and
 * love counts, and a favourite id. Its fields include all of the basic band view model's.
 */
using System.Collections.Generic;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;

namespace PrivoRo.Models.Band
{
    public class BandDetailViewModel
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string BandDescription { get; set; }
        public int Publish { get; set; }
        public int CreatedDate { get; set; }
        public string PicURL { get; set; }
        public string PicURL_S { get; set; }
        public string PicURL_T { get; set; }
        public long BandOwnerId { get; set; }
        public string BandOwnerName { get; set; }
        public List<BandMemberViewModel> BandMemberList { get; set; }
        /// <summary>
        /// The two account ids are strings beside the track and video lists; each list has its own
        /// count int that nothing here keeps equal to the list's Count.
        /// </summary>
        public string SoundCoudUserId { get; set; }
        public string YouTubeUserId { get; set; }
        public List<SoundCloudTrackViewModel> SoundCloudTrackIds { get; set; }
        public int SoundCloudTrackCount { get; set; }
        public List<YouTubeVideoViewModel> YouTubeVideoIds { get; set; }
        public int YouTubeVideoCount { get; set; }
        public float Rating { get; set; }
        /// <summary>
        /// A separate object from the float Rating above, so a band can have an overall rating
        /// while this is left null.
        /// </summary>
        public RatingViewModel UserRatingDetail { get; set; }
        public int ImagesCount { get; set; }
        public int BandLoveCount { get; set; }
        public long FavouriteId { get; set; }
    }
}
