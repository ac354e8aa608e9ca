/*
 * Answer of GetTestimonialsDetail: two paged testimonial lists, split by attachment to the
 * producer profile.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class GetTestimonialDetailsViewModel
    {
        public CommonPagingResultContainer<List<TestimonialViewModel>> TestimonialNotAttachedToProfile { get; set; }
        public CommonPagingResultContainer<List<TestimonialViewModel>> TestimonialAttachedToProfile { get; set; }
    }
}
