namespace PrivoRo.Models.Learn
{
    public class LearnCategoryViewModel
    {
    }
}
