namespace PrivoRo.Models.Patronage
{
    public class DonationPlanViewModel
    {
    }
}
