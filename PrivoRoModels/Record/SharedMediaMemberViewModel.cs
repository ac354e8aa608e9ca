/*
 * A member that a media item is shared with, with band and profile picture fields;
 * GetMemberListMediaSharedWith pages these.
 */
namespace PrivoRo.Models.Record
{
    public class SharedMediaMemberViewModel
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        public long BandId { get; set; }
        public string BandTitle { get; set; }
        public int CreatedDate { get; set; }
    }
}
