/*
 * One scheduled series of a lesson. It holds a date range and daily time window, a yes/no flag for
 * each weekday and a repeat type. It also holds per-class and series costs in a currency with a
 * discount, and the Beats settings.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class SeriesViewModel
    {
        public long SeriesId { get; set; }
        public long LessionId { get; set; }
        public string SeriesName { get; set; }
        public long LocationId { get; set; }
        public int StartDate { get; set; }
        public int EndDate { get; set; }
        public int TimingFrom { get; set; }
        public int TimingEnd { get; set; }
        public int RepeatTypeId { get; set; }
        /// <summary>
        /// Seven per-day IsYesNo flags; DaysPreference below is a separate string and is not built
        /// from them in this class.
        /// </summary>
        public IsYesNo SunClass { get; set; }
        public IsYesNo MonClass { get; set; }
        public IsYesNo TueClass { get; set; }
        public IsYesNo WedClass { get; set; }
        public IsYesNo ThuClass { get; set; }
        public IsYesNo FriClass { get; set; }
        public IsYesNo SatClass { get; set; }
        public string DaysPreference { get; set; }
        /// <summary>
        /// CostPerClass, SeriesCost, Discount and TotalClass are stored separately; nothing in this
        /// class computes one from the others.
        /// </summary>
        public float CostPerClass { get; set; }
        public float SeriesCost { get; set; }
        public int CurrencyId { get; set; }
        public float Discount { get; set; }
        public int TotalClass { get; set; }
        /// <summary>
        /// BeatsForClasses and BeatsPerClass are stored beside the BeatsAccepted flag and are not
        /// cleared when it is set to no.
        /// </summary>
        public IsYesNo BeatsAccepted { get; set; }
        public int BeatsForClasses { get; set; }
        public float BeatsPerClass { get; set; }
    }
}
