/*
 * A subcategory that keeps its parent CategoryId, so it can be read on its own outside the tree.
 */
namespace PrivoRo.Models.Learn
{
    public class LearnSubCategoryViewModel
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }
}
