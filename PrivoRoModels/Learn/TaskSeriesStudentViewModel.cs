/*
 * One student of a series, by id and name, as a leaf of the task tree.
 */
namespace PrivoRo.Models.Learn
{
    public class TaskSeriesStudentViewModel
    {
        public long StudentId { get; set; }
        public string StudentName { get; set; }
    }
}
