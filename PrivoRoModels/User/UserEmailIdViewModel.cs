namespace PrivoRo.Models.User
{
    public class UserEmailIdViewModel
    {
    }
}
