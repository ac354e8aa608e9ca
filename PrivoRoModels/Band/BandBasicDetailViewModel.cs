namespace PrivoRo.Models.Band
{
    public class BandBasicDetailViewModel
    {
    }
}
