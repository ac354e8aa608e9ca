/*
 * Row type for USP_GetBandCategoryAllSubCategory, pairing each subcategory with its CategoryId.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetBandCategoryAllSubCategory_Result
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }
}
