namespace PrivoRo.Models.User
{
    public class UserVerificationViewModel
    {
    }
}
