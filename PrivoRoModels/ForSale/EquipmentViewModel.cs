/*
 * One item for sale as shown: category and subcategory by id and name, text, price, shipping and
 * tax. It also gives item coordinates, images, location, email and phone details, owner, publish
 * state, ratings and favourite id.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;

namespace PrivoRo.Models.ForSale
{
    public class EquipmentViewModel
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public string Category { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategory { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Price, ShippingCharge and Tax are Money here, while AddUpdateEquipmentViewModel sends
        /// them as decimals with a separate CurrencyId.
        /// </summary>
        public Money Price { get; set; }
        public Money ShippingCharge { get; set; }
        public Money Tax { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public decimal ItemLatitude { get; set; }
        public decimal ItemLogitude { get; set; }
        public List<MediaViewModel> EquipmentImageList { get; set; }
        public UserLocationViewModel ItemLocation { get; set; }
        public UserEmailIdViewModel ItemEmailDetail { get; set; }
        public UserPhoneViewModel ItemPhoneDetail { get; set; }
        public long OwnerId { get; set; }
        public string OwnerName { get; set; }
        public int Publish { get; set; }
        /// <summary>
        /// OwnerRating is a single float, while UserRating holds a full RatingViewModel.
        /// </summary>
        public float OwnerRating { get; set; }
        public RatingViewModel UserRating { get; set; }
        public long FavouriteId { get; set; }
    }
}
