/*
 * One patron of an artist. It holds identity, the band donated to and picture, skills, follow and
 * last donation dates, both relationship flags, a message window id and the donation list.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Patronage
{
    public class PatronViewModel
    {
        public long ArtistId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string DonateToBandTitle { get; set; }
        public MediaType TypeOfMedia { get; set; }
        public string ProfilePicURL { get; set; }
        public string Skills { get; set; }
        /// <summary>
        /// Both dates are nullable, so a member with no follow or no donation can carry null.
        /// </summary>
        public int? FollowingDate { get; set; }
        public int? LastDonateDate { get; set; }
        public bool IsFollowing { get; set; }
        public bool IsPatronage { get; set; }
        public long MessageWindowId { get; set; }
        public List<PatronDonationViewModel> DonationList { get; set; }
    }
}
