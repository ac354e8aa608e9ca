namespace PrivoRo.Models.User
{
    public class UserPhoneViewModel
    {
    }
}
