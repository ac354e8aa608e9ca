/*
 * One teacher skill as a pair of category and subcategory ids.
 */
namespace PrivoRo.Models.Learn
{
    public class TeacherSkillViewModel
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
    }
}
