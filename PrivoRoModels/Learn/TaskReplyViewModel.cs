/*
 * A reply to a task, tied to it by TaskId, with a comment and sample links.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Learn
{
    public class TaskReplyViewModel
    {
        public long TaskId { get; set; }
        public string Comment { get; set; }
        public List<string> SampleLinks { get; set; }
    }
}
