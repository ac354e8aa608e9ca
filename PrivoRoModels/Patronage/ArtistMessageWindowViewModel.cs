/*
 * Names an artist by both profile id and user id for a message window.
 */
namespace PrivoRo.Models.Patronage
{
    public class ArtistMessageWindowViewModel
    {
        public long ArtistProfileId { get; set; }
        public long ArtistUserId { get; set; }
    }
}
