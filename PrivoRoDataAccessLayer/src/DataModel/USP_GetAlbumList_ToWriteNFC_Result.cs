/*
 * Row type for USP_GetAlbumList_ToWriteNFC: the album columns of the library lists plus NFCURL and
 * AlbumNID, each mapped by matching column name.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetAlbumList_ToWriteNFC_Result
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
        /// <summary>
        /// NFCURL, like the other string properties, is null when its column is NULL.
        /// </summary>
        public string NFCURL { get; set; }
        public int FavoriteAlbumId { get; set; }
        public Nullable<int> LikeCount { get; set; }
        public string MediaList { get; set; }
        /// <summary>
        /// AlbumNID is a non-nullable int, so the procedure must return a value for it in every
        /// row.
        /// </summary>
        public int AlbumNID { get; set; }
    }
}
