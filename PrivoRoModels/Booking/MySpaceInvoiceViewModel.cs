namespace PrivoRo.Models.Booking
{
    public class MySpaceInvoiceViewModel
    {
    }
}
