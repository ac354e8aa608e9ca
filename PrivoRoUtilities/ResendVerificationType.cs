/*
 * Numbers the two resend cases: sign-up verification and password reset.
 */
namespace PrivoRo.Utilities
{
    public enum ResendVerificationType
    {
        SignUpVerification = 1,
        ResetPassword = 2
    }
}
