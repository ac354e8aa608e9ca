/*
 * A country, linked to its region by RegionId, between regions and states in the location chain.
 */
namespace PrivoRo.Models.ManageLocation
{
    public class CountryViewModel
    {
        public CountryViewModel()
        {
        }

        /// <summary>
        /// Sets all three properties in one call; the empty constructor above leaves the ids at 0
        /// and CountryName null.
        /// </summary>
        public CountryViewModel(int countryId, int regionId, string countryName)
        {
            CountryId = countryId;
            RegionId = regionId;
            CountryName = countryName;
        }

        public int CountryId { get; set; }
        public int RegionId { get; set; }
        public string CountryName { get; set; }
    }
}
