/*
 * Core user data: taken without a token by UserSignUp, UserSignIn and
 * ResendSignupVerificationToken, with a token by UpdateUserProfileDetail, and the base class of
 * UserViewModel.
 */
using System;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.User
{
    public class UserBasicInfoViewModel
    {
        public long UserID { get; set; }
        public string UserName { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string Birthday { get; set; }
        /// <summary>
        /// Nullable, so a missing gender stays null; Birthday above is a string, not a date type.
        /// </summary>
        public Nullable<Gender> Gender { get; set; }
        public string PreferedLanguage { get; set; }
        public string Brief { get; set; }
        public UserAccountType AccountType { get; set; }
        public string ServiceToken { get; set; }
        public string FacebookId { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Deleted is an int while IsAccountVerified is a bool.
        /// </summary>
        public int Deleted { get; set; }
        public bool IsAccountVerified { get; set; }
    }
}
