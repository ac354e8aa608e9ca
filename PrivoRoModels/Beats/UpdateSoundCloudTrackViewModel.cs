namespace PrivoRo.Models.Beats
{
    public class UpdateSoundCloudTrackViewModel
    {
    }
}
