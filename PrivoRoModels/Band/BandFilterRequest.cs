/*
 * Band search filter: one category, a list of subcategories, and search text.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Band
{
    public class BandFilterRequest
    {
        public int BandCategoryId { get; set; }
        public List<int> BandSubCategoryId { get; set; }
        public string SearchString { get; set; }
    }
}
