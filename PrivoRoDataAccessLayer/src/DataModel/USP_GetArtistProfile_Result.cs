/*
 * Row type for USP_GetArtistProfile. It combines profile text, media URLs, donation and messaging
 * flags, counts and band member data in one row.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetArtistProfile_Result
    {
        public long ArtistId { get; set; }
        public string Title { get; set; }
        public string BannerUrl { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public bool EnableMessages { get; set; }
        public bool EnableDonation { get; set; }
        public long UserId { get; set; }
        public bool Publish { get; set; }
        /// <summary>
        /// DonationPlans, SkillMaster, Skills and ArtistBandMemberList each come back as a single
        /// string, so the caller must parse any list inside them.
        /// </summary>
        public string DonationPlans { get; set; }
        public string IntroductionUrl { get; set; }
        public int PatronCount { get; set; }
        /// <summary>
        /// LutesPerMonth is a double, while PatronCount and FeedCount are ints.
        /// </summary>
        public double LutesPerMonth { get; set; }
        public string MyStatus { get; set; }
        /// <summary>
        /// BannerMediaUrl is an int?, like ProfileMediaType and IntroductionMediaType, not a
        /// string.
        /// </summary>
        public Nullable<int> BannerMediaUrl { get; set; }
        public Nullable<int> ProfileMediaType { get; set; }
        public Nullable<int> IntroductionMediaType { get; set; }
        public string SkillMaster { get; set; }
        public string Skills { get; set; }
        /// <summary>
        /// RecentFeedId is not nullable and must be returned for every row. MessageWindowId and
        /// FollowedId are null when their columns are NULL.
        /// </summary>
        public long RecentFeedId { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
        public Nullable<long> FollowedId { get; set; }
        public int FeedCount { get; set; }
        public string IntroductionMediaThumb_Url { get; set; }
        public string ArtistBandMemberList { get; set; }
        public int BandMemberRequestStatus { get; set; }
        public int PendingBandMemberRequestCount { get; set; }
    }
}
