namespace PrivoRo.Models.Patronage
{
    public class ArtistBandMemberViewModel
    {
    }
}
