/*
 * Filter of the performance lists. GetFindPerformanceList and others wrap it in
 * CommonPagingFilterRequest, while GetLineUpList and GetMyPerformanceList take it unwrapped.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Play
{
    public class PlayRequestViewModel
    {
        public long PlayId { get; set; }
        public long ArtistId { get; set; }
        public int ModuleType { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public GeoLocationViewModel Location { get; set; }
        public string SearchText { get; set; }
    }
}
