namespace PrivoRo.Models.Common
{
    /// <summary>
    /// An amount with its currency.
    /// </summary>
    public class Money
    {
        public Money(double Amount, CurrenyCodes Currency)
        {
            this.Amount = Amount;
            this.Currency = Currency;
        }

        public double Amount { get; set; }
        public CurrenyCodes Currency { get; set; }
    }
}
