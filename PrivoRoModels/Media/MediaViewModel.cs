namespace PrivoRo.Models.Media
{
    public class MediaViewModel
    {
    }
}
