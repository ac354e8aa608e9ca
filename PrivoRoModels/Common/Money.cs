namespace PrivoRo.Models.Common
{
    /// <summary>
    /// An amount with its currency.
    /// </summary>
    public class Money
    {
        /// <summary>
        /// XmlSerializer needs this to read and write lists that hold a Money (e.g. space rents).
        /// </summary>
        public Money()
        {
        }

        public Money(double Amount, CurrenyCodes Currency)
        {
            this.Amount = Amount;
            this.Currency = Currency;
        }

        public double Amount { get; set; }
        public CurrenyCodes Currency { get; set; }
    }
}
