/*
 * One donation under a plan, with a title, Lute per month and int start and end dates.
 */
namespace PrivoRo.Models.Patronage
{
    public class PatronDonationViewModel
    {
        public long DonationId { get; set; }
        public long DonationPlanId { get; set; }
        public string Title { get; set; }
        public int LutePerMonth { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
    }
}
