namespace PrivoRo.Models.Patronage
{
    public class ArtistFollowUnFollowViewModel
    {
    }
}
