namespace PrivoRo.Models.Rating
{
    public class AdvancedRatingViewModel
    {
    }
}
