/*
 * One band subcategory, tied to its parent category by CategoryId.
 */
namespace PrivoRo.Models.Band
{
    public class BandSubCategoryViewModel
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }
}
