/*
 * Holds one row of artist search results as a flat set of settable properties with no logic of its
 * own. The class is partial, so further members can be declared in another file under the same
 * name.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFindArtistList_Result
    {
        public long ArtistId { get; set; }
        public string Title { get; set; }
        public string MyStatus { get; set; }
        public Nullable<int> BannerMediaUrl { get; set; }
        public string BannerUrl { get; set; }
        public Nullable<int> ProfileMediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public Nullable<int> IntroductionMediaType { get; set; }
        public string IntroductionUrl { get; set; }
        public bool EnableMessages { get; set; }
        public bool EnableDonation { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// DonationPlans and Skills are single strings, so any list inside them must be split by
        /// the code that reads this row.
        /// </summary>
        public string DonationPlans { get; set; }
        public string Skills { get; set; }
        public Nullable<int> PatronCount { get; set; }
        public Nullable<double> LutesPerMonth { get; set; }
        public string UserName { get; set; }
        public int FeedCount { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
    }
}
