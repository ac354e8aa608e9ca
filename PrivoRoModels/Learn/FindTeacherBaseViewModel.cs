/*
 * Bundles the category tree with a paging container of teacher search results, so a teacher search
 * view gets both in one object.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class FindTeacherBaseViewModel
    {
        public List<LearnCategoryViewModel> CategorySubCategoryList { get; set; }
        public CommonPagingResultContainer<List<FindTeacherViewModel>> TeacherList { get; set; }
    }
}
