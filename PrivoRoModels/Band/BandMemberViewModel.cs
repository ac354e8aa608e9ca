namespace PrivoRo.Models.Band
{
    public class BandMemberViewModel
    {
    }
}
