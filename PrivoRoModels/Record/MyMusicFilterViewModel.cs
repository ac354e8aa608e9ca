namespace PrivoRo.Models.Record
{
    public class MyMusicFilterViewModel
    {
    }
}
