/*
 * A user's Lute wallet with its name, module id and float balance.
 */
namespace PrivoRo.Models.Lute
{
    public class LuteWalletViewModel
    {
        public long WalletId { get; set; }
        public long UserId { get; set; }
        public string WalletName { get; set; }
        public long WalletModuleId { get; set; }
        public float WalletBalance { get; set; }
    }
}
