/*
 * Holds one teacher's detail row: profile, pictures, lesson count, distance, skills, locations,
 * rating and contact details.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLastVisitTeacherDetail_Result
    {
        public long TeacherProfileId { get; set; }
        public long UserId { get; set; }
        public string TeacherName { get; set; }
        public string Description { get; set; }
        public Nullable<int> TeachingSince { get; set; }
        public Nullable<int> ExpertiseTypeId { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        public Nullable<bool> OpenForPrivateLesson { get; set; }
        /// <summary>
        /// ActiveLessonCount and Distance are plain ints here, while the teacher search result has
        /// a nullable count and a double distance, so values copied across may lose a null or a
        /// fraction.
        /// </summary>
        public int ActiveLessonCount { get; set; }
        public int Distance { get; set; }
        public string Skills { get; set; }
        public string Locations { get; set; }
        public float AvgRating { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string PhoneNo { get; set; }
    }
}
