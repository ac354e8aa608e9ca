/*
 * Lessons on a user's profile: those taught and those taken, with each list paged separately.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class UserProfileLessonViewModel
    {
        public CommonPagingResultContainer<List<AdvancedLessonViewModel>> TeachingLessons { get; set; }
        public CommonPagingResultContainer<List<MyLessonViewModel>> LearingLessons { get; set; }
    }
}
