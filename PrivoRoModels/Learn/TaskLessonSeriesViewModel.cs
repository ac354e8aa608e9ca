/*
 * One series within that tree, listing its students both as one string and as a list.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Learn
{
    public class TaskLessonSeriesViewModel
    {
        public long SeriesId { get; set; }
        public string SeriesName { get; set; }
        public string StudentList { get; set; }
        /// <summary>
        /// Starts as an empty list, so students can be added without a null check; the other lists
        /// in these models start as null.
        /// </summary>
        public List<TaskSeriesStudentViewModel> SeriesStudentList { get; set; } = new List<TaskSeriesStudentViewModel>();
    }
}
