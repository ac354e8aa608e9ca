/*
 * Row type for USP_GetAlbumList_CMLibrary_Favorite, with each property filled from the result
 * column of the same name.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetAlbumList_CMLibrary_Favorite_Result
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
        /// MediaList arrives as one string rather than a collection, so the caller must parse any
        /// items inside it.
        /// </summary>
        public string MediaList { get; set; }
        /// <summary>
        /// FavoriteAlbumId is a long here but an int in USP_GetAlbumList_CMLibrary_Result, so
        /// copying it into that type needs an explicit cast.
        /// </summary>
        public long FavoriteAlbumId { get; set; }
        public Nullable<int> LikeCount { get; set; }
    }
}
