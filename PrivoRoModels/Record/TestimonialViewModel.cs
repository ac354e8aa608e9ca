namespace PrivoRo.Models.Record
{
    public class TestimonialViewModel
    {
    }
}
