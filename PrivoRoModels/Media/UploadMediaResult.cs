/*
 * Outcome of an upload: a bool result, the media type, and the same three URL fields as
 * UploadMediaRequest.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Media
{
    public class UploadMediaResult
    {
        public bool Result { get; set; }
        public MediaType TypeOfMedia { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
    }
}
