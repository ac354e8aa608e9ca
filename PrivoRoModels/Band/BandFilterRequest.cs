namespace PrivoRo.Models.Band
{
    public class BandFilterRequest
    {
    }
}
