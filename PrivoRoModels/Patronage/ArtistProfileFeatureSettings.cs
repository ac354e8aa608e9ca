/*
 * Message and donation switches for one artist profile, held as bools.
 */
namespace PrivoRo.Models.Patronage
{
    public class ArtistProfileFeatureSettings
    {
        public long ArtistProfileId { get; set; }
        public bool EnableMessage { get; set; }
        public bool EnableDonation { get; set; }
    }
}
