/*
 * Filter for a teacher search: a category id, a subcategory id and a location.
 */
namespace PrivoRo.Models.Learn
{
    public class FindTeacherFilterViewModel
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public TeacherLocationViewModel Location { get; set; }
    }
}
