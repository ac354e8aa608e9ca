/*
 * One SearchUser hit; Location is a single string, not a UserLocationViewModel.
 */
namespace PrivoRo.Models.User
{
    public class SearchUserViewModel
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string ProfilePic { get; set; }
        public string ProfilePic_T { get; set; }
        public string Location { get; set; }
    }
}
