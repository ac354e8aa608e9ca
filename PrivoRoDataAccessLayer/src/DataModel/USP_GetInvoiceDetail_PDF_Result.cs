/*
 * Holds the values for one invoice as a flat row: amount, dates, legal and license names, and
 * building and room details.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetInvoiceDetail_PDF_Result
    {
        /// <summary>
        /// InvoiceId is an int, while the invoice date and the period bounds are longs.
        /// </summary>
        public int InvoiceId { get; set; }
        public Nullable<double> InvoiceNetAmount { get; set; }
        public long InvoiceDate { get; set; }
        public string LegalName { get; set; }
        public string licenseName { get; set; }
        public Nullable<long> UserId { get; set; }
        public string BuildingTitle { get; set; }
        public string BuildingLocation { get; set; }
        public long InvoicePeriodStart { get; set; }
        public long InvoicePeriodEnd { get; set; }
        public string RoomTitle { get; set; }
        public string BuildingPhone { get; set; }
        public string BuildingFax { get; set; }
    }
}
