namespace PrivoRo.Models.Record
{
    public class MMBandMemberViewModel
    {
    }
}
