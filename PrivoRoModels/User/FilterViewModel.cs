namespace PrivoRo.Models.User
{
    public class FilterViewModel
    {
    }
}
