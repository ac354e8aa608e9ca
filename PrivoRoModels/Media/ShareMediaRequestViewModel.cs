namespace PrivoRo.Models.Media
{
    public class ShareMediaRequestViewModel
    {
    }
}
