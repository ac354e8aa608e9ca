/*
 * One stored media item with its type, three URL variants, an int upload date and a bool status.
 */
namespace PrivoRo.Models.Media
{
    public class MediaViewModel
    {
        public long MediaId { get; set; }
        /// <summary>
        /// The type is written with its full namespace because this file has no using for
        /// PrivoRo.Models.Common.
        /// </summary>
        public PrivoRo.Models.Common.MediaType MediaType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        public int UploadedDate { get; set; }
        public bool Status { get; set; }
    }
}
