/*
 * One rent entry holding a currency id, a decimal Rent and a Money Price.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Space
{
    public class SpaceRentViewModel
    {
        public int CurrencyId { get; set; }
        public decimal Rent { get; set; }
        public Money Price { get; set; }
    }
}
