namespace PrivoRo.Models.Media
{
    public class SoundCloudTrackViewModel
    {
    }
}
