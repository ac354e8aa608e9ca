namespace PrivoRo.Models.User
{
    public class SetContactPrimaryViewModel
    {
    }
}
