namespace PrivoRo.Models.Lute
{
    public class LuteWalletViewModel
    {
    }
}
