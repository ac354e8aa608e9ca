namespace PrivoRo.Models.Record
{
    public class MyMusicYouTubeViewModel
    {
    }
}
