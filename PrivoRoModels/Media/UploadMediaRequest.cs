/*
 * Upload request naming a target module and id, the media and gallery types, and the file as a
 * name, raw bytes and content type. It also carries three URL fields.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Media
{
    public class UploadMediaRequest
    {
        public CMModules Module { get; set; }
        public long ModuleId { get; set; }
        public MediaType TypeOfMedia { get; set; }
        public GalleryType GalleryType { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The whole file is held in memory as one byte array.
        /// </summary>
        public byte[] FileContents { get; set; }
        public string ContentType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
    }
}
