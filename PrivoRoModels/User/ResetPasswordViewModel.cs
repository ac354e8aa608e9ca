namespace PrivoRo.Models.User
{
    public class ResetPasswordViewModel
    {
    }
}
