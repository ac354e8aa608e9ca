/*
 * Has the same columns as the listed-task row except the assignee's two picture URLs: task id,
 * optional lesson and series, assignee, title, nullable start and due dates, sample links, status
 * code, replies and rating as strings.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMyTaskList_Result
    {
        public long Id { get; set; }
        public Nullable<long> LessonId { get; set; }
        public Nullable<long> SeriesId { get; set; }
        public long AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public string Title { get; set; }
        public Nullable<int> StartDate { get; set; }
        public Nullable<int> DueDate { get; set; }
        public string SampleLinks { get; set; }
        public int Status { get; set; }
        public string TaskReplyList { get; set; }
        public string UserRating { get; set; }
    }
}
