/*
 * One guide entry of a building, with title, description and a link URL.
 */
namespace PrivoRo.Models.BandBox
{
    public class BuildingGuideViewModel
    {
        public int GuideId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string GuideURL { get; set; }
    }
}
