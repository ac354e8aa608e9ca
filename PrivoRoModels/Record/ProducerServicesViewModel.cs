/*
 * One service of a producer; CreateProducerService answers a long for it and UpdateProducerService
 * a bool.
 */
namespace PrivoRo.Models.Record
{
    public class ProducerServicesViewModel
    {
        public long ProducerServiceId { get; set; }
        public long ProducerId { get; set; }
        public int ServiceId { get; set; }
        public string ServiceTitle { get; set; }
        public string Description { get; set; }
    }
}
