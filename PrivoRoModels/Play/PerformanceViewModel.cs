/*
 * Carries one performance as AddPerformance and UpdatePerformance receive it: the schedule as
 * ints, a price range, and contact and location by id rather than as nested objects.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Play
{
    public class PerformanceViewModel
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        /// <summary>
        /// Nullable, so a request can leave the module link out, while ModuleType is a plain int
        /// and reads as 0 when absent.
        /// </summary>
        public long? ModuleId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int DateRangeStart { get; set; }
        public int DateRangeEnd { get; set; }
        public int StartTime { get; set; }
        /// <summary>
        /// An int, not a bool. The four rates below are nullable, so a missing price stays null
        /// rather than becoming 0.
        /// </summary>
        public int FreeEvent { get; set; }
        public float? AdultRateLowest { get; set; }
        public float? AdultRateHighest { get; set; }
        public float? ChildRateLowest { get; set; }
        public float? ChildRateHighest { get; set; }
        public long? EmailAddressId { get; set; }
        public long? PhoneNumberId { get; set; }
        public long? LocationId { get; set; }
        public string BookingLink { get; set; }
        public List<AdditionalInfoViewModel> AdditionalInfo { get; set; }
        public string IPAddress { get; set; }
    }
}
