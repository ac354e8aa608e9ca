namespace PrivoRo.Models.Common
{
    /// <summary>
    /// A point given by a search filter; results are ordered by distance from it.
    /// </summary>
    public class GeoLocationViewModel
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
