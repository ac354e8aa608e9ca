/*
 * Gives a short summary of one band for lists: category and sub-category with names, title,
 * description, three picture URL variants, owner name, a float rating and a favourite id. Every
 * field here also appears on the band detail view model, so one can be filled from the other.
 */
namespace PrivoRo.Models.Band
{
    public class BandBasicDetailViewModel
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string BandDescription { get; set; }
        public string PicURL { get; set; }
        public string PicURL_S { get; set; }
        public string PicURL_T { get; set; }
        public string BandOwnerName { get; set; }
        public float Rating { get; set; }
        public long FavouriteId { get; set; }
    }
}
