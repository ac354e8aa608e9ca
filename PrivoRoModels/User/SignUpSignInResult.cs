/*
 * Answer of UserSignUp, UserSignIn and ChangePassword: a token and its DateTime expiry.
 */
using System;

namespace PrivoRo.Models.User
{
    public class SignUpSignInResult
    {
        public string AuthenticationToken { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
