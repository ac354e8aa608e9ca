namespace PrivoRo.Models.Media
{
    public class UploadMediaRequest
    {
    }
}
