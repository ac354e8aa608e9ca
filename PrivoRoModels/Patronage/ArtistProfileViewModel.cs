namespace PrivoRo.Models.Patronage
{
    public class ArtistProfileViewModel
    {
    }
}
