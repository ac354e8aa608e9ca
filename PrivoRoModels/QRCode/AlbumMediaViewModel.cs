/*
 * One media item of an album, listed in AlbumViewModel.MediaList; MediaType is a plain int code.
 */
namespace PrivoRo.Models.QRCode
{
    public class AlbumMediaViewModel
    {
        public long MediaId { get; set; }
        public string Title { get; set; }
        public int MediaType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
    }
}
