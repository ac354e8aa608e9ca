/*
 * Inquiry to sell Lute from one wallet, with a free-text description.
 */
namespace PrivoRo.Models.Lute
{
    public class SellLuteInquiryViewModel
    {
        public long LuteWalletId { get; set; }
        public string Description { get; set; }
    }
}
