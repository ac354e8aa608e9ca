/*
 * Holds one testimonial: its id, a producer id, its text, and the id and name of the user who
 * wrote it.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMyTestimonialList_Result
    {
        public long Id { get; set; }
        public long ProducerId { get; set; }
        public string Description { get; set; }
        public long UserId { get; set; }
        public string TestimonialBy { get; set; }
    }
}
