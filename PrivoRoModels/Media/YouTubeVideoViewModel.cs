/*
 * A YouTube video linked to a module by Module and ModuleId. It has its own long VideoId apart
 * from the string YouTubeVideoId.
 */
namespace PrivoRo.Models.Media
{
    public class YouTubeVideoViewModel
    {
        public long VideoId { get; set; }
        public string YouTubeVideoId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public long ModuleId { get; set; }
        public PrivoRo.Models.Common.CMModules Module { get; set; }
        public int AddedDate { get; set; }
    }
}
