/*
 * Row type for USP_GetBandGalleryImageList, holding one media item with original, thumbnail and
 * small URLs.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetBandGalleryImageList_Result
    {
        public long BandImageId { get; set; }
        /// <summary>
        /// MediaType is a nullable short and Status is a nullable bool, so both need HasValue
        /// checks.
        /// </summary>
        public Nullable<short> MediaType { get; set; }
        public string OriginalMediaURL { get; set; }
        public string ThumbnailMediaURL { get; set; }
        public string SmallMediaURL { get; set; }
        public Nullable<bool> Status { get; set; }
        public Nullable<int> CreatedDate { get; set; }
    }
}
