namespace PrivoRo.Models.ForSale
{
    public class ForSaleSubCategoryViewModel
    {
    }
}
