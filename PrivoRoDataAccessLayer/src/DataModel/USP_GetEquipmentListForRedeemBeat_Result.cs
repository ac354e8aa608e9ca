/*
 * Row type for USP_GetEquipmentListForRedeemBeat, holding an equipment listing with category
 * names, prices, location and media. It has no contact, user or rating fields.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetEquipmentListForRedeemBeat_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// SubCategoryId is a non-nullable int here, as is CategoryId.
        /// </summary>
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string Title { get; set; }
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        /// <summary>
        /// LocationId and the address fields are nullable, and Latitude and Logitude are decimal?
        /// values.
        /// </summary>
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
        /// <summary>
        /// Media is a single string, so the caller must parse any items inside it.
        /// </summary>
        public string Media { get; set; }
    }
}
