namespace PrivoRo.Models.User
{
    public class UserBasicInfoViewModel
    {
    }
}
