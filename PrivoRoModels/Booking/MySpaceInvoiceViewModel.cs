/*
 * An invoice for space use: gross and net amounts with tax, currency and notes, invoice and period
 * dates, and status. It also records the amount collected and when, and its item lines.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Booking
{
    public class MySpaceInvoiceViewModel
    {
        public int InvoiceId { get; set; }
        public string Title { get; set; }
        public string Currency { get; set; }
        public string Notes { get; set; }
        public float GrossAmount { get; set; }
        public float Tax { get; set; }
        public float NetAmount { get; set; }
        /// <summary>
        /// These dates are long, while InvoiceItemViewModel's owners and most other models here use
        /// int dates.
        /// </summary>
        public long InvoiceDate { get; set; }
        public long InvoiceDueDate { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public int Status { get; set; }
        public float CollectedAmount { get; set; }
        public long CollectedDate { get; set; }
        public List<InvoiceItemViewModel> InvoiceItemList { get; set; }
    }
}
