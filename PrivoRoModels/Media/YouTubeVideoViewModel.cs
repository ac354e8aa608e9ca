namespace PrivoRo.Models.Media
{
    public class YouTubeVideoViewModel
    {
    }
}
