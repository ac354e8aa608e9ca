namespace PrivoRo.Models.Lute
{
    public class LuteTransactionsViewModel
    {
    }
}
