/*
 * Describes one SoundCloud track shared with the user, with its owning module and module type, the
 * time it was added as an int, and the discussion topic and comment count tied to it.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMediaTrackSharedWithMe_Result
    {
        public long ModuleSoundCloudTrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<short> ModuleType { get; set; }
        public int AddedDate { get; set; }
        public long TopicId { get; set; }
        public Nullable<int> DiscussCount { get; set; }
    }
}
