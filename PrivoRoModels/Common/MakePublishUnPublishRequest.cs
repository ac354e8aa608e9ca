namespace PrivoRo.Models.Common
{
    public class MakePublishUnPublishRequest
    {
    }
}
