/*
 * One for-sale subcategory, nested in ForSaleCategoryViewModel.SubCategories.
 */
namespace PrivoRo.Models.ForSale
{
    public class ForSaleSubCategoryViewModel
    {
        public int SubCategoryID { get; set; }
        public string SubCategoryName { get; set; }
    }
}
