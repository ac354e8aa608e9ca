/*
 * Buys Lute into a wallet. It carries a transaction token, the Lute count and money amount, the
 * transaction type and the module it refers to.
 */
namespace PrivoRo.Models.Lute
{
    public class BuyLuteViewModel
    {
        /// <summary>
        /// Holds the same fields as LuteTransactionsViewModel, except that TransactionToken takes
        /// the place of TransactionId.
        /// </summary>
        public string TransactionToken { get; set; }
        public long WalletId { get; set; }
        public float LuteCount { get; set; }
        public float TransactionAmount { get; set; }
        public int TransactionType { get; set; }
        public int ModuleType { get; set; }
        public long ModuleId { get; set; }
        public long SubModuleId { get; set; }
        public string Notes { get; set; }
    }
}
