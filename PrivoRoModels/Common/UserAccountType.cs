/*
 * Account types numbered 1 to 4, starting with Email.
 */
namespace PrivoRo.Models.Common
{
    public enum UserAccountType
    {
        Email = 1,
        Facebook = 2,
        Twitter = 3,
        Noida = 4
    }
}
