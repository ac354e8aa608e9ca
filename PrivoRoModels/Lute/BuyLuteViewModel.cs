namespace PrivoRo.Models.Lute
{
    public class BuyLuteViewModel
    {
    }
}
