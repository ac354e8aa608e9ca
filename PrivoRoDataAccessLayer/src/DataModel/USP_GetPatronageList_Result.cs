/*
 * Describes one artist the user follows or supports: artist and user ids, name, band title,
 * profile media code and picture, skills, nullable follow and last-donation times, following and
 * patronage flags, an optional message window and donation details as a string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetPatronageList_Result
    {
        public long ArtistId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string DonateToBandTitle { get; set; }
        public Nullable<int> ProfileMediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string Skills { get; set; }
        public Nullable<int> FollowDate { get; set; }
        public Nullable<int> LastDonateDate { get; set; }
        public bool IsFollowing { get; set; }
        public bool IsPatronage { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
        public string DonationDetails { get; set; }
    }
}
