namespace PrivoRo.Models.User
{
    public class VerificationViewModel
    {
    }
}
