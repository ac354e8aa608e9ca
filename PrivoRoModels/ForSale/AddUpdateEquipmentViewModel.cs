/*
 * An item for sale as sent to add or update it: text, category and subcategory, and ids of email,
 * phone and location contacts. It also carries decimal price, shipping and tax with a currency id.
 */
namespace PrivoRo.Models.ForSale
{
    public class AddUpdateEquipmentViewModel
    {
        public long EquipmentId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public long EmailContactId { get; set; }
        public long PhoneContactId { get; set; }
        public long LocationId { get; set; }
        public decimal EquipmentPrice { get; set; }
        public decimal ShippingCharges { get; set; }
        public decimal TaxCharges { get; set; }
        public int CurrencyId { get; set; }
    }
}
