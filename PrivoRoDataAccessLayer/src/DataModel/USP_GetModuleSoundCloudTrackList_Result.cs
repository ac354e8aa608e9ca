/*
 * Lists the SoundCloud tracks attached to one module; unlike the shared and my-music track rows,
 * ModuleId here cannot be null and no module type, topic or discussion count is carried.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetModuleSoundCloudTrackList_Result
    {
        /// <summary>
        /// One SoundCloud track attached to a module.
        /// </summary>
        public long ModuleSoundCloudTrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public long ModuleId { get; set; }
        public int AddedDate { get; set; }
    }
}
