/*
 * Invoice list request naming the invoice type, BandBox id and LatestInvoiceId.
 */
namespace PrivoRo.Models.BandBox
{
    public class BandBoxInvoiceListRequestViewModel
    {
        public int InvoiceType { get; set; }
        public long LatestInvoiceId { get; set; }
        public int BandBoxId { get; set; }
    }
}
