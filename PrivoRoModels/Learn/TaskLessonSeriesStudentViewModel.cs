/*
 * A lesson with its series list, the top level of a lesson, series and student tree.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Learn
{
    public class TaskLessonSeriesStudentViewModel
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public List<TaskLessonSeriesViewModel> SeriesList { get; set; }
    }
}
