/*
 * Row type for USP_GetBandCategorySubCategoryList, holding one category per row.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBandCategorySubCategoryList_Result
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        /// <summary>
        /// SubCategories is one string, while TotalSubCategory is a separate nullable count.
        /// </summary>
        public string SubCategories { get; set; }
        public Nullable<int> TotalSubCategory { get; set; }
    }
}
