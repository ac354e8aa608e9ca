namespace PrivoRo.Models.Band
{
    public class BandDetailViewModel
    {
    }
}
