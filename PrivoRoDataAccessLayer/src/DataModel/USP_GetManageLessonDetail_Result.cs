/*
 * Carries the editable detail of one lesson: name and description, category with optional
 * sub-category, level and age group, privacy and publish flags, picture URLs, and its series and
 * media as single strings.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetManageLessonDetail_Result
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        /// <summary>
        /// Plain bool here, while the lesson-list row types the same flags as nullable.
        /// </summary>
        public bool IsPrivateLesson { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public bool LDPublish { get; set; }
        public string SeriesList { get; set; }
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
    }
}
