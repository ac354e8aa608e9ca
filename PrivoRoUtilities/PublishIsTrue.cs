namespace PrivoRo.Utilities
{
    /// <summary>
    /// The Publish flag of a MakePublishUnPublishRequest: True publishes, anything else unpublishes.
    /// </summary>
    public enum PublishIsTrue
    {
        False = 0,
        True = 1
    }
}
