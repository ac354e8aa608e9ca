/*
 * A donation plan of an artist profile, with a title, description, Lute per month, minimum months
 * of support and a money amount per month.
 */
namespace PrivoRo.Models.Patronage
{
    public class DonationPlanViewModel
    {
        public long DonationPlanId { get; set; }
        public long ArtistProfileId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// LutePerMonth is an int while AmountPerMonth is a float; neither is computed from the
        /// other here.
        /// </summary>
        public int LutePerMonth { get; set; }
        public int MinMonthSupport { get; set; }
        public float AmountPerMonth { get; set; }
        public string IPAddress { get; set; }
    }
}
