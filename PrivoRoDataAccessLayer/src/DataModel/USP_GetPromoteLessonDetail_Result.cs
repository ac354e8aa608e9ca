/*
 * Holds one row of lesson detail: the lesson's identity, category, level and age group, its
 * pictures, publish and delete flags, the teacher's name, pictures and contact fields, a series
 * list and an average rating. Every member is a public auto-property with no logic, so any code
 * can create, fill or change an instance. Value-typed members left unset read 0 or false, and the
 * Nullable ones read null.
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
    public class USP_GetPromoteLessonDetail_Result
    {
        public long LessonId { get; set; }
        public int CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string LessonName { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        public string Description { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public long UserId { get; set; }
        public bool IsPrivateLesson { get; set; }
        public bool LDPublish { get; set; }
        public bool LDIsDeleted { get; set; }
        public string TeacherName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileImageURL_T { get; set; }
        /// <summary>
        /// SeriesList is a single string, not a collection, so the caller must parse any structure
        /// inside it.
        /// </summary>
        public string SeriesList { get; set; }
        public float AvgRating { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        public string PhoneNo { get; set; }
        public Nullable<long> TeacherProfileId { get; set; }
        public string UserName { get; set; }
    }
}
