namespace PrivoRo.Models.Rating
{
    public class RatingViewModel
    {
    }
}
