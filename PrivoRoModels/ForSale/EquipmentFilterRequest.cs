/*
 * Search filter for items for sale: category and subcategories, postal code, seller rating, a
 * Money price range, two sort orders, and a GeoLocationViewModel point.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.ForSale
{
    public class EquipmentFilterRequest
    {
        public int CategoryId { get; set; }
        public List<int> SubCategoryId { get; set; }
        public string PostalCode { get; set; }
        public int SellerRating { get; set; }
        public Money MinimumPrice { get; set; }
        public Money MaximumPrice { get; set; }
        public EquipmentSortOrder SortEquipmentAgeBy { get; set; }
        public EquipmentSortOrder SortPriceBy { get; set; }
        public GeoLocationViewModel UserLocation { get; set; }
    }
}
