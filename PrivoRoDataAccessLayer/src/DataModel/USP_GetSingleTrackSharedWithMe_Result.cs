/*
 * Holds one shared track row: the module link id, the track id string, title, artist and URL, the
 * owning module id and type, the added date, the creator, a topic id and a discuss count.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetSingleTrackSharedWithMe_Result
    {
        public Nullable<long> ModuleSoundCloudTrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<short> ModuleType { get; set; }
        public Nullable<int> AddedDate { get; set; }
        public Nullable<long> CreatedBy { get; set; }
        /// <summary>
        /// TopicId is the only non-nullable number here, so it reads 0 when unset, while the other
        /// ids, dates and counts read null.
        /// </summary>
        public long TopicId { get; set; }
        public Nullable<int> DiscussCount { get; set; }
    }
}
