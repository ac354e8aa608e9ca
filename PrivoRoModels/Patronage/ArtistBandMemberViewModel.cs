/*
 * One band member of an artist profile. It holds the member's user id, name and picture, skills
 * and description text, a start-of-membership int and a status code.
 */
namespace PrivoRo.Models.Patronage
{
    public class ArtistBandMemberViewModel
    {
        /// <summary>
        /// Id is this membership record's own id, separate from ArtistId and UserId.
        /// </summary>
        public long Id { get; set; }
        public long ArtistId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string Skills { get; set; }
        public string Description { get; set; }
        public int BandMemberSince { get; set; }
        public int Status { get; set; }
    }
}
