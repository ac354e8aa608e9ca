/*
 * Taken without a token by VerifyResetPasswordToken and ResetPassword, and with a token by
 * ChangePassword.
 */
namespace PrivoRo.Models.User
{
    public class ResetPasswordViewModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string VerificationToken { get; set; }
    }
}
