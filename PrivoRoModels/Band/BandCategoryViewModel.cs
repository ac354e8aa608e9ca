namespace PrivoRo.Models.Band
{
    public class BandCategoryViewModel
    {
    }
}
