/*
 * A topic as sent by a client: text, media type, three image URLs, topic type, module id and
 * target user.
 */
using System;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Discuss
{
    public class TopicViewModel
    {
        public long TopicId { get; set; }
        public string Title { get; set; }
        public string Detail { get; set; }
        public Nullable<MediaType> TopicMediaType { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public TopicType Type { get; set; }
        public long ModuleId { get; set; }
        public long ToUserId { get; set; }
        /// <summary>
        /// IsPicChanged is a plain int flag, not IsYesNo as in the lesson models.
        /// </summary>
        public int IsPicChanged { get; set; }
    }
}
