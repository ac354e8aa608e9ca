namespace PrivoRo.Models.Patronage
{
    public class PatronDonationViewModel
    {
    }
}
