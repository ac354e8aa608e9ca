/*
 * Request of the set-primary, delete and resend contact operations; carries both a single
 * ContactId and a ContactIds string.
 */
namespace PrivoRo.Models.User
{
    public class SetContactPrimaryViewModel
    {
        public int ContactType { get; set; }
        public long ContactId { get; set; }
        public string ContactIds { get; set; }
    }
}
