/*
 * Core fields of a task in a lesson series: title, start and due dates, assignees and sample
 * links.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Learn
{
    public class TaskBasicViewModel
    {
        public long TaskId { get; set; }
        public long LessonId { get; set; }
        public long SeriesId { get; set; }
        /// <summary>
        /// Assignees are held as one string, unlike SampleLinks below, which is a list.
        /// </summary>
        public string AssignToIds { get; set; }
        public string Title { get; set; }
        public int StartDate { get; set; }
        public int DueDate { get; set; }
        public List<string> SampleLinks { get; set; }
    }
}
