/*
 * A SoundCloud track entry of the my-music and shared-with-me lists.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class MyMusicSoundCloudViewModel
    {
        /// <summary>
        /// TrackId is a long and SoundCloudTrackId a string, two separate fields of different
        /// types.
        /// </summary>
        public long TrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// ModuleId and Module are both nullable here; in MyMusicYouTubeViewModel ModuleId is a
        /// plain long.
        /// </summary>
        public long? ModuleId { get; set; }
        public CMModules? Module { get; set; }
        public int AddedDate { get; set; }
        public int DiscussCount { get; set; }
        public long TopicId { get; set; }
    }
}
