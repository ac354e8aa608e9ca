/*
 * A teacher location with a city name and coordinates held as decimal values.
 */
namespace PrivoRo.Models.Learn
{
    public class TeacherLocationViewModel
    {
        public long LocationId { get; set; }
        public string City { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
