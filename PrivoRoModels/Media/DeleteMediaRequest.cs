namespace PrivoRo.Models.Media
{
    public class DeleteMediaRequest
    {
    }
}
