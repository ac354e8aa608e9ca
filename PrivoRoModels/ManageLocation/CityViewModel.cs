/*
 * A city, linked to its state by StateId.
 */
namespace PrivoRo.Models.ManageLocation
{
    public class CityViewModel
    {
        public CityViewModel()
        {
        }

        /// <summary>
        /// Sets all three properties in one call; the empty constructor above leaves the ids at 0
        /// and CityName null.
        /// </summary>
        public CityViewModel(int cityId, int stateId, string cityName)
        {
            CityId = cityId;
            StateId = stateId;
            CityName = cityName;
        }

        public int CityId { get; set; }
        public int StateId { get; set; }
        public string CityName { get; set; }
    }
}
