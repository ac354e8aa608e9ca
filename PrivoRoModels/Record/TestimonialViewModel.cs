/*
 * One testimonial with its author; CreateTestimonial takes it.
 */
namespace PrivoRo.Models.Record
{
    public class TestimonialViewModel
    {
        public long TestimonialId { get; set; }
        public long ProducerId { get; set; }
        public string Testimonial { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// An int, not a bool.
        /// </summary>
        public int LinkedToProfile { get; set; }
    }
}
