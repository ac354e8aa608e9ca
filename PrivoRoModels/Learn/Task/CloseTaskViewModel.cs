using PrivoRo.Models.Rating;

namespace PrivoRo.Models.Learn.Task
{
    /// <summary>
    /// Closes a listed task: the rating's description becomes the closing comment, and the rating
    /// itself is stored as a module rating.
    /// </summary>
    public class CloseTaskViewModel
    {
        public long TaskId { get; set; }
        public RatingViewModel Rating { get; set; }
    }
}
