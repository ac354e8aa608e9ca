/*
 * A for-sale category with an icon URL and its subcategories nested as a list.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.ForSale
{
    public class ForSaleCategoryViewModel
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        public List<ForSaleSubCategoryViewModel> SubCategories { get; set; }
    }
}
