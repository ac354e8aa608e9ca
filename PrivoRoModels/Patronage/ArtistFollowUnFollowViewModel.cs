/*
 * Follow or unfollow an artist profile, where Follow is an int rather than a bool.
 */
namespace PrivoRo.Models.Patronage
{
    public class ArtistFollowUnFollowViewModel
    {
        public long ArtistProfileId { get; set; }
        public int Follow { get; set; }
    }
}
