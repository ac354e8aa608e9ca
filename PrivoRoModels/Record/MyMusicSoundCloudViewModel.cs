namespace PrivoRo.Models.Record
{
    public class MyMusicSoundCloudViewModel
    {
    }
}
