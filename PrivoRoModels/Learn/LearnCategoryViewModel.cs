/*
 * One learning category with its icon and its subcategories. This two-level tree is what the
 * lesson and teacher listing models carry as CategorySubCategoryList.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Learn
{
    public class LearnCategoryViewModel
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        public List<LearnSubCategoryViewModel> SubCategories { get; set; }
    }
}
