/*
 * Lists the YouTube videos attached to one module; unlike the shared and my-music video rows,
 * ModuleId here cannot be null and no module type, topic or discussion count is carried.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetModuleYouTubeVideoList_Result
    {
        /// <summary>
        /// One YouTube video attached to a module.
        /// </summary>
        public long ModuleYouTubeVideoId { get; set; }
        public string YouTubeVideoId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public long ModuleId { get; set; }
        public int AddedDate { get; set; }
    }
}
