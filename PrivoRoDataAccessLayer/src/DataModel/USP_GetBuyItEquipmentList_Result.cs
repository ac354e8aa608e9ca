/*
 * Row type for USP_GetBuyItEquipmentList, holding one equipment listing with location, contact,
 * media, category and rating data. Its properties match USP_GetBuyItEquipmentList_Filter_Result by
 * name and type.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBuyItEquipmentList_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string Title { get; set; }
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public string Description { get; set; }
        public Nullable<int> ModifiedDate { get; set; }
        /// <summary>
        /// UserId is a required long, while Publish is a bool? that can be null.
        /// </summary>
        public long UserId { get; set; }
        public Nullable<bool> Publish { get; set; }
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
        /// EmailContactDetailId and PhoneContactDetailId are nullable, so a listing may lack either
        /// contact.
        /// </summary>
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        /// <summary>
        /// Media is one string rather than a collection, so the caller must parse any items inside
        /// it.
        /// </summary>
        public string Media { get; set; }
        public int CreatedDate { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// AvgRating is a non-nullable float, so a NULL in that column makes materializing the row
        /// fail.
        /// </summary>
        public float AvgRating { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public string UserRating { get; set; }
        /// <summary>
        /// FavouriteId is a non-nullable long and must be present in every row.
        /// </summary>
        public long FavouriteId { get; set; }
    }
}
