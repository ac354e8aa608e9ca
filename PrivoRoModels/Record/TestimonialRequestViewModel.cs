namespace PrivoRo.Models.Record
{
    public class TestimonialRequestViewModel
    {
    }
}
