/*
 * Holds one lesson row with category, level, age group, pictures, publish and audit fields, series
 * and media lists as strings, and the linked teacher.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetLessonListForRedeemBeat_Result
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
        public int LDCreatedDate { get; set; }
        public long LDCreatedBy { get; set; }
        public int LDModifiedDate { get; set; }
        public long LDModifiedBy { get; set; }
        public string SeriesList { get; set; }
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
        /// <summary>
        /// TeacherProfileId is nullable, so a lesson row can carry no teacher id, and readers must
        /// check for null before using it.
        /// </summary>
        public Nullable<long> TeacherProfileId { get; set; }
        public string TeacherName { get; set; }
    }
}
