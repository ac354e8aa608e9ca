/*
 * Producer profile input with contact and location by id; the IsYesNo flags are nullable, so a
 * flag can be absent rather than No.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class CreateUpdateProducerProfile
    {
        public long ProducerId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDetail { get; set; }
        public IsYesNo? UseProfilePic { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        /// <summary>
        /// Nullable ids, while LocationId is a plain long that reads as 0 when left out.
        /// </summary>
        public long? ContactEmailId { get; set; }
        public long? ContactPhoneId { get; set; }
        public long LocationId { get; set; }
        public string LinkedInProfile { get; set; }
        public string FacebookProfile { get; set; }
        public string WebsiteLink { get; set; }
        public string OtherLink { get; set; }
        public string IPAddress { get; set; }
        public IsYesNo? IsPicChanged { get; set; }
    }
}
