/*
 * Row type for USP_GetCountryList; RegionId is null when its column is NULL.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetCountryList_Result
    {
        public int CountryId { get; set; }
        public Nullable<int> RegionId { get; set; }
        public string CountryName { get; set; }
    }
}
