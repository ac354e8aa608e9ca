/*
 * Asks for a teacher's lessons by user id, with an int Type selector.
 */
namespace PrivoRo.Models.Learn
{
    public class TeacherLessonsRequestViewModel
    {
        public long TeacherUserId { get; set; }
        public int Type { get; set; }
    }
}
