/*
 * One email address; AddEmailId takes it and answers a long, the type of EmailAddressID.
 */
namespace PrivoRo.Models.User
{
    public class UserEmailIdViewModel
    {
        public long EmailAddressID { get; set; }
        public string EmailAddress { get; set; }
        public bool IsPrimary { get; set; }
    }
}
