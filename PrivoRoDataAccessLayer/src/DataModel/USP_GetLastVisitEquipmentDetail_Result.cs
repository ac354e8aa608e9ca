/*
 * Holds one equipment listing's detail row as settable properties: category and subcategory ids
 * and names, pricing, seller, publish and delete flags, rating, one flattened location, contact
 * details, media and favourite id. Its dates are integers rather than DateTime values.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitEquipmentDetail_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Price, ShippingCharge and Tax are non-nullable doubles and carry no currency of their
        /// own. The currency comes from CurrencyId, which may be null.
        /// </summary>
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public string Description { get; set; }
        public int ModifiedDate { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Publish and IsDeleted are nullable bools, so each has three states and a null must be
        /// handled apart from false.
        /// </summary>
        public Nullable<bool> Publish { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public long FavouriteId { get; set; }
        public string UserRating { get; set; }
    }
}
