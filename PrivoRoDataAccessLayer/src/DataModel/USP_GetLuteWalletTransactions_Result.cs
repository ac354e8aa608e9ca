/*
 * Holds one wallet transaction: its id and wallet, a count and an amount as doubles, int codes for
 * transaction and module type, an optional module and sub-module reference, and free-text notes.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetLuteWalletTransactions_Result
    {
        public long TransactionId { get; set; }
        public long WalletId { get; set; }
        public double LuteCount { get; set; }
        public double TransactionAmount { get; set; }
        public int TransactionType { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<long> SubModuleId { get; set; }
        public string Notes { get; set; }
    }
}
