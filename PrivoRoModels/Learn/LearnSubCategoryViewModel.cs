namespace PrivoRo.Models.Learn
{
    public class LearnSubCategoryViewModel
    {
    }
}
