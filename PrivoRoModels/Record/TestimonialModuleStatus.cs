namespace PrivoRo.Models.Record
{
    /// <summary>
    /// Which testimonials of a producer a list returns: those not yet shown on the profile, or those shown.
    /// </summary>
    public enum TestimonialModuleStatus
    {
        NotLinked = 0,
        Linked = 1
    }
}
