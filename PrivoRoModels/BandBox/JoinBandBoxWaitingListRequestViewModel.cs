namespace PrivoRo.Models.BandBox
{
    public class JoinBandBoxWaitingListRequestViewModel
    {
    }
}
