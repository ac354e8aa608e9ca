/*
 * Request of AttachTestimonialToProfile, DetachTestimonialToProfile and DeleteTestimonial, each
 * answering an int.
 */
namespace PrivoRo.Models.Record
{
    public class AddRemoveTestimonialFromProfileViewModel
    {
        public long ProducerId { get; set; }
        public long TestimonialId { get; set; }
    }
}
