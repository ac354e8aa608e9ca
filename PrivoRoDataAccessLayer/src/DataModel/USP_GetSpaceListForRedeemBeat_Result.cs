/*
 * Holds one row of a space listing, with location and contact columns, as plain auto-properties
 * that are only set and read. Compared with the detail result, it has no IsDeleted, and its
 * CreatedDate may be null.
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
    /// <summary>
    /// Row shape returned by USP_GetSpaceListForRedeemBeat. Its columns mirror the space detail
    /// result, minus the owner, favourite and meeting fields.
    /// </summary>
    public class USP_GetSpaceListForRedeemBeat_Result
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Space_Area { get; set; }
        public string Capacity { get; set; }
        public Nullable<bool> Wifi { get; set; }
        public Nullable<bool> Parking { get; set; }
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        public Nullable<System.DateTime> AvailableFrom { get; set; }
        /// <summary>
        /// SpaceId and UserId are non-nullable longs that read as 0 when unset.
        /// </summary>
        public long UserId { get; set; }
        public bool Publish { get; set; }
        /// <summary>
        /// Because CreatedDate is nullable here, code copying it into the detail result's
        /// non-nullable long must handle null; for example, GetValueOrDefault yields 0.
        /// </summary>
        public Nullable<long> CreatedDate { get; set; }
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
        /// Latitude and Logitude are nullable decimals, and reading Value on either one throws when
        /// no coordinate was set.
        /// </summary>
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        public string RentDetail { get; set; }
        public string Media { get; set; }
        /// <summary>
        /// A space with no rating set reads as null rather than 0.
        /// </summary>
        public Nullable<float> AvgRating { get; set; }
    }
}
