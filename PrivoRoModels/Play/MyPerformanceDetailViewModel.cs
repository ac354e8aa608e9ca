using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Play
{
    /// <summary>
    /// A member's performances in three groups: today's, upcoming and older ones.
    /// </summary>
    public class MyPerformanceDetailViewModel
    {
        public CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> TodayPerformance { get; set; }
        public CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> UpcomingPerformance { get; set; }
        public CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> OlderPerformance { get; set; }
    }
}
