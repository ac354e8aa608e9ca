/*
 * A state, linked to its country by CountryId.
 */
namespace PrivoRo.Models.ManageLocation
{
    public class StateViewModel
    {
        public StateViewModel()
        {
        }

        /// <summary>
        /// Sets all three properties in one call; the empty constructor above leaves the ids at 0
        /// and StateName null.
        /// </summary>
        public StateViewModel(int stateId, int countryId, string stateName)
        {
            StateId = stateId;
            CountryId = countryId;
            StateName = stateName;
        }

        public int StateId { get; set; }
        public int CountryId { get; set; }
        public string StateName { get; set; }
    }
}
