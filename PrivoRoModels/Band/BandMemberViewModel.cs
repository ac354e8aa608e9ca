/*
 * A band member given by user id and display name.
 */
namespace PrivoRo.Models.Band
{
    public class BandMemberViewModel
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
    }
}
