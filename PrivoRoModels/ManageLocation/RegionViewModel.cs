/*
 * A region, the top of the location chain, which also carries a CallModule string and a ModuleId.
 */
namespace PrivoRo.Models.ManageLocation
{
    public class RegionViewModel
    {
        public RegionViewModel()
        {
        }

        /// <summary>
        /// The argument order is id, name, CallModule, then ModuleId, so the two adjacent strings
        /// could be swapped without a compile error.
        /// </summary>
        public RegionViewModel(int regionId, string regionName, string callModule, int moduleId)
        {
            RegionId = regionId;
            RegionName = regionName;
            CallModule = callModule;
            ModuleId = moduleId;
        }

        public int RegionId { get; set; }
        public string RegionName { get; set; }
        public string CallModule { get; set; }
        public int ModuleId { get; set; }
    }
}
