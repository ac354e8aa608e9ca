/*
 * Numbers the two verification channels, email as 1 and phone as 2.
 */
namespace PrivoRo.Utilities
{
    public enum VerificationType
    {
        EmailVerification = 1,
        PhoneVerification = 2
    }
}
