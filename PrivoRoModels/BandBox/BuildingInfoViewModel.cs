/*
 * One titled information entry, listed in BuildingViewModel.BuildingInfoList.
 */
namespace PrivoRo.Models.BandBox
{
    public class BuildingInfoViewModel
    {
        public int InfoId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
