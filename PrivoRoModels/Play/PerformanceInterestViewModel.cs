/*
 * Records an int interest type for one performance, with an IP address string.
 */
namespace PrivoRo.Models.Play
{
    public class PerformanceInterestViewModel
    {
        public long PlayId { get; set; }
        public int InterestType { get; set; }
        public string IPAddress { get; set; }
    }
}
