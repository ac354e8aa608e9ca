namespace PrivoRo.Models.Patronage
{
    public class BookArtistDonationViewModel
    {
    }
}
