/*
 * Request of VerifyUserName, sent without a token: a user name and an account type.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.User
{
    public class UserVerificationViewModel
    {
        public string UserName { get; set; }
        public UserAccountType AccountType { get; set; }
    }
}
