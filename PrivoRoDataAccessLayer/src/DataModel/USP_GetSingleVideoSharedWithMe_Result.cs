/*
 * Holds one shared video row that mirrors USP_GetSingleTrackSharedWithMe_Result member for member,
 * with the video id members in place of the track ones. TopicId is the only non-nullable number,
 * so it reads 0 when unset and the rest read null.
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
    public class USP_GetSingleVideoSharedWithMe_Result
    {
        public Nullable<long> ModuleYouTubeVideoId { get; set; }
        public string YouTubeVideoId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<short> ModuleType { get; set; }
        public Nullable<int> AddedDate { get; set; }
        public Nullable<long> CreatedBy { get; set; }
        public long TopicId { get; set; }
        public Nullable<int> DiscussCount { get; set; }
    }
}
