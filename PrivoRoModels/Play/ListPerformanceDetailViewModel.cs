/*
 * One paged list of performances together with a teacher profile id.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Play
{
    public class ListPerformanceDetailViewModel
    {
        public CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> PerformanceList { get; set; }
        public long TeacherProfileId { get; set; }
    }
}
