namespace PrivoRo.Models.BandBox
{
    public class BandBoxInvoiceListRequestViewModel
    {
    }
}
