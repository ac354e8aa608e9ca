namespace PrivoRo.Models.Patronage
{
    public class ArtistProfileFeatureSettings
    {
    }
}
