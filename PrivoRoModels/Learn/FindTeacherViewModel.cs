/*
 * One teacher as listed in search results. It carries the profile fields, and the contact email
 * and phone both as ids and as detail objects. It also holds the teacher's skills and locations,
 * and the active lesson count, average rating and distance.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Learn
{
    public class FindTeacherViewModel
    {
        public long TeacherProfileId { get; set; }
        public long UserId { get; set; }
        public string TeacherName { get; set; }
        public string Brief { get; set; }
        /// <summary>
        /// Nullable, so a teacher with no start year can carry null rather than 0.
        /// </summary>
        public int? TeachingSince { get; set; }
        public int ExpertiseId { get; set; }
        /// <summary>
        /// The contact email and phone appear twice: as ids here and as detail objects in
        /// EmailDetail and PhoneDetail below, and setting one does not set the other.
        /// </summary>
        public long ContactEmailId { get; set; }
        public long ContactPhoneId { get; set; }
        public UserEmailIdViewModel EmailDetail { get; set; }
        public UserPhoneViewModel PhoneDetail { get; set; }
        public IsYesNo IsOpenForPrivateLesson { get; set; }
        public List<TeacherSkillViewModel> Skills { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfilePicURL_T { get; set; }
        public int ActiveLessonCount { get; set; }
        public List<TeacherLocationViewModel> Locations { get; set; }
        public float AvgRating { get; set; }
        public float Distance { get; set; }
    }
}
