/*
 * One rating with its author's name and three profile picture fields, as GetModuleRatingList pages
 * them.
 */
namespace PrivoRo.Models.Rating
{
    public class AdvancedRatingViewModel
    {
        public long RatingId { get; set; }
        public int Rating { get; set; }
        public string RatingTitle { get; set; }
        public string RatingDescription { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePic { get; set; }
        public string ProfilePic_T { get; set; }
        public string ProfilePic_S { get; set; }
        public long OwnerId { get; set; }
        /// <summary>
        /// Both dates are ints, not DateTime values, so callers convert them themselves.
        /// </summary>
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
    }
}
