/*
 * Selects passbook entries by Lute id, wallet id and transaction id.
 */
namespace PrivoRo.Models.Lute
{
    public class LutePassbookRequestViewModel
    {
        public long LuteId { get; set; }
        public long WalletId { get; set; }
        public long TransactionId { get; set; }
    }
}
