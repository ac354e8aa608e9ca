/*
 * One phone number with its country code; AddPhoneNumber takes it and answers a long.
 */
namespace PrivoRo.Models.User
{
    public class UserPhoneViewModel
    {
        public long PhoneID { get; set; }
        public string PhoneNumber { get; set; }
        public string CountryCode { get; set; }
        public bool IsPrimary { get; set; }
    }
}
