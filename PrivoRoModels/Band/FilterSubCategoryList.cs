/*
 * A category id, a long here though an int in BandSubCategoryViewModel, plus SearchData text.
 */
namespace PrivoRo.Models.Band
{
    public class FilterSubCategoryList
    {
        public long CategoryId { get; set; }
        public string SearchData { get; set; }
    }
}
