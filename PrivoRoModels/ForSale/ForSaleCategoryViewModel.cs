namespace PrivoRo.Models.ForSale
{
    public class ForSaleCategoryViewModel
    {
    }
}
