namespace PrivoRo.Models.User
{
    public class UserViewModel
    {
    }
}
