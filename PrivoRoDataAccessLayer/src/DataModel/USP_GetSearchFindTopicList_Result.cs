/*
 * Holds one topic search row: title, description, three image URLs, poster name, publish flag,
 * view and comment counts, type, module id, created date, owner details, media type, profile
 * picture and latest comment. All members are plain settable properties.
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
    public class USP_GetSearchFindTopicList_Result
    {
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        /// <summary>
        /// Every numeric and flag member is nullable except ViewCount and CommentCount, which are
        /// plain ints and read 0 when unset.
        /// </summary>
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<short> Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
        public Nullable<int> MediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string LatestComment { get; set; }
    }
}
