/*
 * A room type of a building, with title, description and its RoomCount.
 */
namespace PrivoRo.Models.BandBox
{
    public class RoomTypeViewModel
    {
        public int RoomTypeId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int RoomCount { get; set; }
    }
}
