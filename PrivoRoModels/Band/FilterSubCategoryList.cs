namespace PrivoRo.Models.Band
{
    public class FilterSubCategoryList
    {
    }
}
