/*
 * An album with its media list, as the album detail and list operations and AddAlbumToFavoriteList
 * answer it.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.QRCode
{
    public class AlbumViewModel
    {
        public int AlbumId { get; set; }
        public int AlbumNId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string AlbumPicURL { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// A long, the same type the other add-to-favorites operations answer with.
        /// </summary>
        public long FavoriteId { get; set; }
        /// <summary>
        /// Nullable, so a missing count stays null rather than reading as 0.
        /// </summary>
        public int? LikeCount { get; set; }
        public int CreatedDate { get; set; }
        public string NFC_URL { get; set; }
        public List<AlbumMediaViewModel> MediaList { get; set; }
    }
}
