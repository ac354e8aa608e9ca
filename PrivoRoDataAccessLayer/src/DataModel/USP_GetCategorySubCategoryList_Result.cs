/*
 * Row type for USP_GetCategorySubCategoryList. Unlike the band variant it has no TotalSubCategory,
 * and SubCategories stays a single string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetCategorySubCategoryList_Result
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        public string SubCategories { get; set; }
    }
}
