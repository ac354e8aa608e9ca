/*
 * An amenity, listed for buildings and rooms, with a title and description.
 */
namespace PrivoRo.Models.Booking
{
    public class AmenityViewModel
    {
        public int AmenityId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
