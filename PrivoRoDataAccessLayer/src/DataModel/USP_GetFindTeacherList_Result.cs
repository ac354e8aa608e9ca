/*
 * Holds one row of a teacher search result, covering profile, skills, locations, contact and
 * rating, as settable properties with no logic.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetFindTeacherList_Result
    {
        public long TeacherProfileId { get; set; }
        public long UserId { get; set; }
        public string TeacherName { get; set; }
        public string Description { get; set; }
        public Nullable<int> TeachingSince { get; set; }
        public Nullable<int> ExpertiseTypeId { get; set; }
        public string ProfilePicURL { get; set; }
        public Nullable<bool> OpenForPrivateLesson { get; set; }
        public Nullable<int> ActiveLessonCount { get; set; }
        /// <summary>
        /// Distance is a double here but an int in the last-visit teacher result, so fractional
        /// distances survive only in this type.
        /// </summary>
        public double Distance { get; set; }
        public string Skills { get; set; }
        public string Locations { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string PhoneNo { get; set; }
        /// <summary>
        /// AvgRating is a non-nullable float, so an unrated teacher needs a number, 0 by default.
        /// </summary>
        public float AvgRating { get; set; }
        public string ProfileImageURL_T { get; set; }
    }
}
