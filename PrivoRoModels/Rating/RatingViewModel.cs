/*
 * A rating of one item, named by Module together with ModuleId; request of the add, update and
 * delete rating operations and the embedded rating in detail models.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Rating
{
    public class RatingViewModel
    {
        public long RatingId { get; set; }
        public int Rating { get; set; }
        public string RatingTitle { get; set; }
        public string RatingDescription { get; set; }
        public CMModules Module { get; set; }
        public long ModuleId { get; set; }
        public long OwnerId { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
    }
}
