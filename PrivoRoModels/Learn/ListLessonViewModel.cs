/*
 * Page model for lesson listing. It holds the category tree, one teacher profile, and lessons and
 * tasks as two lists that are each paged on their own.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class ListLessonViewModel
    {
        public List<LearnCategoryViewModel> CategorySubCategoryList { get; set; }
        public TeacherProfileViewModel TeacherProfileDetail { get; set; }
        public CommonPagingResultContainer<List<AdvancedLessonViewModel>> LessonList { get; set; }
        public CommonPagingResultContainer<List<TaskViewModel>> TaskList { get; set; }
    }
}
