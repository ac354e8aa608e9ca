/*
 * Holds one lesson detail row with the same member names as USP_GetPromoteLessonDetail_Result,
 * except that UserName and TeacherProfileId swap places. LessonId, CategoryId, UserId and the
 * three flags here are nullable rather than plain. The two types are distinct, so converting
 * between them needs explicit copying and null handling.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetSeriesRequestStatusDetail_Result
    {
        public Nullable<long> LessonId { get; set; }
        public Nullable<int> CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string LessonName { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        public string Description { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public Nullable<long> UserId { get; set; }
        /// <summary>
        /// These flags are bool?, so a test like if (row.LDPublish) does not compile. Callers use
        /// == true or GetValueOrDefault(), and both treat null as false.
        /// </summary>
        public Nullable<bool> IsPrivateLesson { get; set; }
        public Nullable<bool> LDPublish { get; set; }
        public Nullable<bool> LDIsDeleted { get; set; }
        public string TeacherName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        public string SeriesList { get; set; }
        /// <summary>
        /// AvgRating is the only numeric member that is not nullable, so it reads 0 when unset and
        /// cannot express a missing rating.
        /// </summary>
        public float AvgRating { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string PhoneNo { get; set; }
        public string UserName { get; set; }
        public Nullable<long> TeacherProfileId { get; set; }
    }
}
