/*
 * An item's description together with a RatingViewModel user rating.
 */
using PrivoRo.Models.Rating;

namespace PrivoRo.Models.ForSale
{
    public class EquipmentOtherDetialViewModel
    {
        public string EquipmentDescription { get; set; }
        public RatingViewModel UserRating { get; set; }
    }
}
