namespace PrivoRo.Models.Patronage
{
    public class CreateArtistProfileViewModel
    {
    }
}
