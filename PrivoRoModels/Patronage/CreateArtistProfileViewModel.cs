/*
 * Input for an artist profile. It holds the text fields and the picture fields, with IsYesNo flags
 * for using the profile picture and for whether it changed. It also carries the int feature
 * switches, a skills string and an IP address string.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Patronage
{
    public class CreateArtistProfileViewModel
    {
        public long ArtistProfileId { get; set; }
        public string Title { get; set; }
        public string MyStatus { get; set; }
        public MediaType TypeOfMedia { get; set; }
        public IsYesNo UseProfilePic { get; set; }
        public IsYesNo IsPicChanged { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public int EnableMessage { get; set; }
        public int EnableDonation { get; set; }
        public string Skills { get; set; }
        public string IPAddress { get; set; }
    }
}
