/*
 * A teacher's lessons split into group lessons and private lessons, with each list paged on its
 * own.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class TeacherLessonsResponseViewModel
    {
        public CommonPagingResultContainer<List<AdvancedLessonViewModel>> GroupLessons { get; set; }
        public CommonPagingResultContainer<List<AdvancedLessonViewModel>> PrivateLessons { get; set; }
    }
}
