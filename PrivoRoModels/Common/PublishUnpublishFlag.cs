namespace PrivoRo.Models.Common
{
    /// <summary>
    /// Value of MakePublishUnPublishRequest.Publish.
    /// </summary>
    public enum PublishUnpublishFlag
    {
        UnPublish = 0,
        Publish = 1
    }
}
