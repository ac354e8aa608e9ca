namespace PrivoRo.Models.Record
{
    public class MyMusicShareMasterViewModel
    {
    }
}
