/*
 * Answer of AddModuleRating and UpdateModuleRating: the rating id and a float average.
 */
namespace PrivoRo.Models.Rating
{
    public class RatingResultViewModel
    {
        public long RatingId { get; set; }
        public float AvgRating { get; set; }
    }
}
