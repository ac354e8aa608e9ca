/*
 * Row type for USP_GetAlbumList_CMLibrary, with the same columns as the Favorite variant.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetAlbumList_CMLibrary_Result
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string AlbumPic { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public int CreatedDate { get; set; }
        public long CreatedBy { get; set; }
        public string AlbumCode { get; set; }
        public string CreatedByName { get; set; }
        public int ModifiedDate { get; set; }
        public int ModifiedBy { get; set; }
        public string MediaList { get; set; }
        /// <summary>
        /// FavoriteAlbumId is an int here, while the Favorite variant declares it as a long.
        /// </summary>
        public int FavoriteAlbumId { get; set; }
        /// <summary>
        /// LikeCount is the only nullable property. A NULL in a non-nullable column such as Type or
        /// Status makes materializing the row fail.
        /// </summary>
        public Nullable<int> LikeCount { get; set; }
    }
}
