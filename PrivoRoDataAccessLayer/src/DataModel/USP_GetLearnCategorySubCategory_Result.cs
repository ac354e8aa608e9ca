/*
 * Holds one category row with its icon and its subcategories packed into a single string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetLearnCategorySubCategory_Result
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        public string SubCategories { get; set; }
    }
}
