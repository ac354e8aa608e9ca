/*
 * Producer and testimonial ids for the testimonial detail and list requests.
 */
namespace PrivoRo.Models.Record
{
    public class TestimonialRequestViewModel
    {
        public long ProducerId { get; set; }
        public long TestimonialId { get; set; }
    }
}
