/*
 * Asks for a user's lessons by user id, with an int Type selector.
 */
namespace PrivoRo.Models.Learn
{
    public class UserLessonDetailViewModel
    {
        public long UserId { get; set; }
        public int Type { get; set; }
    }
}
