/*
 * A band linked to a user, by id, title and picture.
 */
namespace PrivoRo.Models.Patronage
{
    public class UserBandViewModel
    {
        public long BandId { get; set; }
        public string BandTitle { get; set; }
        public string ProfilePicURL { get; set; }
    }
}
