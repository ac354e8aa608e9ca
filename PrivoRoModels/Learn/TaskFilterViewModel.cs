/*
 * Selects tasks by a task id and an int status code.
 */
namespace PrivoRo.Models.Learn
{
    public class TaskFilterViewModel
    {
        public long TaskId { get; set; }
        public int Status { get; set; }
    }
}
