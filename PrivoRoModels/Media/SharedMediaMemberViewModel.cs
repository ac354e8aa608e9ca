namespace PrivoRo.Models.Media
{
    public class SharedMediaMemberViewModel
    {
    }
}
