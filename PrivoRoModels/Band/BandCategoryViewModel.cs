/*
 * Describes one band category with its icon URL and nested sub-categories; TotalSubCategory is a
 * separate int that nothing here keeps equal to the list's Count.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Band
{
    public class BandCategoryViewModel
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string IconURL { get; set; }
        public int TotalSubCategory { get; set; }
        public List<BandSubCategoryViewModel> SubCategories { get; set; }
    }
}
