namespace PrivoRo.Models.Play
{
    public class PlayRequestViewModel
    {
    }
}
