namespace PrivoRo.Models.Rating
{
    public class RatingResultViewModel
    {
    }
}
