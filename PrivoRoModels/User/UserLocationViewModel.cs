/*
 * One address with both ids and names for country, state and city plus coordinates;
 * AddUserLocation takes it and GetUserLocationList answers a list.
 */
namespace PrivoRo.Models.User
{
    public class UserLocationViewModel
    {
        public long AddressID { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public int StateID { get; set; }
        public string StateName { get; set; }
        public int CityID { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public bool PrimaryAddress { get; set; }
        /// <summary>
        /// Decimal coordinates, not double.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Logitude { get; set; }
    }
}
