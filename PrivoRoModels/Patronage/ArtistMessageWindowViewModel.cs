namespace PrivoRo.Models.Patronage
{
    public class ArtistMessageWindowViewModel
    {
    }
}
