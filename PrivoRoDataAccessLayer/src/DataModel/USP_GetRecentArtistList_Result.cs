/*
 * Holds one artist row: the artist's title and status, banner, profile and introduction media,
 * profile text, message and donation switches, owner id and name, donation plans, skills, counts
 * and an optional message window id. Media type members are int? alongside string URLs, and all
 * members are plain settable properties.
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
    public class USP_GetRecentArtistList_Result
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
        public string UserName { get; set; }
        /// <summary>
        /// DonationPlans and Skills are single strings, not collections, so the caller must parse
        /// any list held in them.
        /// </summary>
        public string DonationPlans { get; set; }
        public string Skills { get; set; }
        /// <summary>
        /// PatronCount and LutesPerMonth are nullable while FeedCount is a plain int. Only the
        /// first two need a HasValue check, because reading Value when null throws
        /// InvalidOperationException.
        /// </summary>
        public Nullable<int> PatronCount { get; set; }
        public int FeedCount { get; set; }
        public Nullable<double> LutesPerMonth { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
    }
}
