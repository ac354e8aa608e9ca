/*
 * Students of a series, returned as three separately paged lists: the main list plus the pending
 * and rejected students. It also carries a single request status record.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class SeriesStudentResponseViewModel
    {
        public SeriesRequestStatusViewModel SeriesRequestStatus { get; set; }
        public CommonPagingResultContainer<List<SeriesStudentViewModel>> SeriestStudents { get; set; }
        public CommonPagingResultContainer<List<SeriesStudentViewModel>> SeriestPendingStudents { get; set; }
        public CommonPagingResultContainer<List<SeriesStudentViewModel>> SeriestRejectedStudents { get; set; }
    }
}
