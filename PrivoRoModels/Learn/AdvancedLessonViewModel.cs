/*
 * A lesson as shown: name, description, category and subcategory, level and group, privacy flag,
 * pictures, publish state, teacher and average rating. It also holds its series and linked
 * SoundCloud tracks and YouTube videos.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;

namespace PrivoRo.Models.Learn
{
    public class AdvancedLessonViewModel
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public int LevelId { get; set; }
        public int GroupId { get; set; }
        /// <summary>
        /// IsLessonPrivate is IsYesNo while Published is bool, so the two flags serialize
        /// differently.
        /// </summary>
        public IsYesNo IsLessonPrivate { get; set; }
        public string LessonPicURL { get; set; }
        public string LessonPicURL_T { get; set; }
        public bool Published { get; set; }
        public long TeacherId { get; set; }
        public string TeacherName { get; set; }
        public float AvgRating { get; set; }
        public List<AdvancedSeriesViewModel> SeriesList { get; set; }
        public List<SoundCloudTrackViewModel> SoundCloudTrackIds { get; set; }
        public List<YouTubeVideoViewModel> YouTubeVideoIds { get; set; }
    }
}
