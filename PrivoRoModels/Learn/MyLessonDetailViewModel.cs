/*
 * A member's lessons split into active ones and all the others, plus the member's tasks, with each
 * of the three lists in its own paging container.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class MyLessonDetailViewModel
    {
        public CommonPagingResultContainer<List<MyLessonViewModel>> ActiveLessons { get; set; }
        public CommonPagingResultContainer<List<MyLessonViewModel>> AllOtherLessons { get; set; }
        public CommonPagingResultContainer<List<TaskViewModel>> MyTasks { get; set; }
    }
}
