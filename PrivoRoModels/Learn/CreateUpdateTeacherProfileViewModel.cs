/*
 * Input to create or update a teacher profile: name, brief, a nullable TeachingSince, skills and
 * expertise. It also carries nullable contact email and phone ids, a private lesson flag, picture
 * choice and URLs, and the client's IP address.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class CreateUpdateTeacherProfileViewModel
    {
        public long TeacherProfileId { get; set; }
        public string TeacherName { get; set; }
        public string Brief { get; set; }
        public int? TeachingSince { get; set; }
        public List<TeacherSkillViewModel> Skills { get; set; }
        public int ExpertiseId { get; set; }
        public long? ContactEmailId { get; set; }
        public long? ContactPhoneId { get; set; }
        public IsYesNo IsOpenForPrivateLesson { get; set; }
        /// <summary>
        /// UseProfilePic, IsPicChanged and the two picture URLs appear together to set the profile
        /// picture.
        /// </summary>
        public IsYesNo UseProfilePic { get; set; }
        public IsYesNo IsPicChanged { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        public string IPAddress { get; set; }
    }
}
