/*
 * Holds the same fields as SoundCloudTrackViewModel minus AddedDate, so an instance of it carries
 * no added date.
 */
namespace PrivoRo.Models.Media
{
    public class UpdateSoundCloudTrackViewModel
    {
        public long TrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public long ModuleId { get; set; }
        public PrivoRo.Models.Common.CMModules Module { get; set; }
    }
}
