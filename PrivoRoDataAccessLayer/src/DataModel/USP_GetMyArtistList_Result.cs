/*
 * Describes one artist profile owned by the user: title, status, header and detail text, banner,
 * introduction and profile media each given as a nullable code beside a URL, switches for messages
 * and donations, skills and donation plans as strings, a feed count and an optional message
 * window.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMyArtistList_Result
    {
        public long ArtistId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Title { get; set; }
        public string MyStatus { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public Nullable<int> BannerMediaUrl { get; set; }
        public string BannerUrl { get; set; }
        public Nullable<int> IntroductionMediaType { get; set; }
        public string IntroductionUrl { get; set; }
        public Nullable<int> ProfileMediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public bool EnableMessages { get; set; }
        public bool EnableDonation { get; set; }
        public string Skills { get; set; }
        public string DonationPlans { get; set; }
        public int FeedCount { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
    }
}
