namespace PrivoRo.Models.Band
{
    public class BandSubCategoryViewModel
    {
    }
}
