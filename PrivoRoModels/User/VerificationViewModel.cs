/*
 * User id and token; sent without a token wrapper in SignupVerification and
 * VerifyEmailVerificationCode, and wrapped in VerifyPhoneNumber.
 */
namespace PrivoRo.Models.User
{
    public class VerificationViewModel
    {
        public long UserId { get; set; }
        public string VerificationToken { get; set; }
    }
}
