namespace PrivoRo.Models.User
{
    public class SignUpSignInResult
    {
    }
}
