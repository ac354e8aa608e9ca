/*
 * One invoice line with description, quantity, unit price and amount, all prices as float.
 */
namespace PrivoRo.Models.Booking
{
    public class InvoiceItemViewModel
    {
        public long InvoiceItemId { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
        public float UnitPrice { get; set; }
        public float Amount { get; set; }
    }
}
