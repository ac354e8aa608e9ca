using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Discuss
{
    /// <summary>
    /// A topic together with its first page of comments, as the topic and feed detail operations
    /// return them.
    /// </summary>
    public class LastVisitViewModel
    {
        public AdvancedTopicViewModel TopicDetail { get; set; }
        public CommonPagingResultContainer<List<TopicCommentViewModel>> TopicCommentsDetail { get; set; }
    }
}
