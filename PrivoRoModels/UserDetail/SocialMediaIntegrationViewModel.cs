namespace PrivoRo.Models.UserDetail
{
    /// <summary>
    /// Request of AddSocialMediaIntegrationDetail. The operation answers an empty response without
    /// reading the request, so no member is used yet.
    /// </summary>
    public class SocialMediaIntegrationViewModel
    {
    }
}
