namespace PrivoRo.Models.Beats
{
    public class PromoteSongVideoRequestViewModel
    {
    }
}
