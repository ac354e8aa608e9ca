namespace PrivoRo.Models.Media
{
    public class UploadMediaResult
    {
    }
}
