namespace PrivoRo.Models.User
{
    public class UserLocationViewModel
    {
    }
}
