namespace PrivoRo.Models.Record
{
    public class AddRemoveTestimonialFromProfileViewModel
    {
    }
}
