/*
 * A task as listed for one student. It holds the student's name and pictures, the title and dates,
 * sample links, an int status, the replies and a rating.
 */
using System.Collections.Generic;
using PrivoRo.Models.Rating;

namespace PrivoRo.Models.Learn
{
    public class TaskViewModel
    {
        public long TaskId { get; set; }
        public long LessonId { get; set; }
        public long SeriesId { get; set; }
        /// <summary>
        /// Each task record names a single student, whereas TaskBasicViewModel holds its assignees
        /// as one AssignToIds string.
        /// </summary>
        public long StudentId { get; set; }
        public string StudentName { get; set; }
        public string StudentProfilePicURL { get; set; }
        public string StudentProfilePicURL_T { get; set; }
        public string Title { get; set; }
        public int StartDate { get; set; }
        public int DueDate { get; set; }
        public List<string> SampleLinks { get; set; }
        public int Status { get; set; }
        public List<TaskReplyViewModel> Replies { get; set; }
        public RatingViewModel UserRating { get; set; }
    }
}
