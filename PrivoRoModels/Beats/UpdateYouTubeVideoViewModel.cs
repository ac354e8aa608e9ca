namespace PrivoRo.Models.Beats
{
    public class UpdateYouTubeVideoViewModel
    {
    }
}
