/*
 * A full artist profile. It carries the owner, the header and detail text, and the banner, picture
 * and introduction media, each with its own media type. It also holds the feature switches,
 * skills, donation plans with patron count and monthly donation, band members and requests, the
 * latest feed item, a message window id, a followed id and the publish state.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;

namespace PrivoRo.Models.Patronage
{
    public class ArtistProfileViewModel
    {
        public long ArtistProfileId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Title { get; set; }
        public string MyStatus { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public MediaType BannerMediaType { get; set; }
        public string ProfileBannerURL { get; set; }
        public MediaType TypeOfMedia { get; set; }
        public string ProfilePicURL { get; set; }
        public MediaType IntroductionMediaType { get; set; }
        public string IntroductionMediaURL { get; set; }
        public string IntroductionMediaThumb_URL { get; set; }
        /// <summary>
        /// EnableMessage and EnableDonation are ints here but bools in
        /// ArtistProfileFeatureSettings, so values must be converted between the two.
        /// </summary>
        public int EnableMessage { get; set; }
        public int EnableDonation { get; set; }
        /// <summary>
        /// Skills is a single string, while SkillMaster is a list of skill records; neither is
        /// built from the other here.
        /// </summary>
        public string Skills { get; set; }
        public List<ArtistSkillViewModel> SkillMaster { get; set; }
        public List<DonationPlanViewModel> DonationPlans { get; set; }
        public int PatronageCount { get; set; }
        public float MonthlyDonation { get; set; }
        public List<ArtistBandMemberViewModel> BandMemberList { get; set; }
        public int BandMemberRequestStatus { get; set; }
        public int PendingBandMemberRequestCount { get; set; }
        /// <summary>
        /// RecentFeedId and RecentFeed sit side by side; setting one does not set the other.
        /// </summary>
        public long RecentFeedId { get; set; }
        public AdvancedTopicViewModel RecentFeed { get; set; }
        public int FeedCount { get; set; }
        public long MessageWindowId { get; set; }
        public long FollowedId { get; set; }
        public int Published { get; set; }
    }
}
