namespace PrivoRo.Models.Booking
{
    public class InvoiceItemViewModel
    {
    }
}
