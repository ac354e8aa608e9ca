namespace PrivoRo.Models.User
{
    public class SearchUserViewModel
    {
    }
}
