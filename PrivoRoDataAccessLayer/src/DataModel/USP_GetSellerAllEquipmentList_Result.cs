/*
 * Holds one equipment listing row: category and subcategory ids and names, title, price, shipping
 * charge, tax, currency, description, seller id and name, publish flag and average rating. It also
 * holds flattened location and contact fields, a media string, a modified date, a user rating
 * string and a favourite id. Amounts are double and the coordinates are decimal?.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetSellerAllEquipmentList_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Price, ShippingCharge and Tax are non-nullable doubles, so an unset amount reads 0
        /// rather than null.
        /// </summary>
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public string Description { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> Publish { get; set; }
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
        /// <summary>
        /// Latitude and Logitude are decimal? while the amounts are double, so combining them needs
        /// an explicit cast; lifted arithmetic with a null coordinate yields null.
        /// </summary>
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public int ModifiedDate { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public string UserRating { get; set; }
        /// <summary>
        /// FavouriteId is a plain long, so it can never be null and reads 0 when unset.
        /// </summary>
        public long FavouriteId { get; set; }
    }
}
