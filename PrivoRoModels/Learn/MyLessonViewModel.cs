/*
 * One lesson as a member sees it. It holds the lesson's own fields, the teacher's ids, name and
 * pictures, and the average rating beside a single rating object. It also carries the teacher's
 * email and phone details and the lesson's series list.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;

namespace PrivoRo.Models.Learn
{
    public class MyLessonViewModel
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public int LevelId { get; set; }
        public int GroupId { get; set; }
        /// <summary>
        /// IsLessonPrivate uses IsYesNo, while Published and IsDeleted below are bools, so values
        /// cannot be copied between them without converting.
        /// </summary>
        public IsYesNo IsLessonPrivate { get; set; }
        public string LessonPicURL { get; set; }
        public string LessonPicURL_T { get; set; }
        public bool Published { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// TeacherUserId and TeacherId are two separate long ids; filling one does not fill the
        /// other.
        /// </summary>
        public long TeacherUserId { get; set; }
        public long TeacherId { get; set; }
        public string TeacherName { get; set; }
        public string TeacherProfilePicURL { get; set; }
        public string TeacherProfilePicURL_T { get; set; }
        public float AvgRating { get; set; }
        /// <summary>
        /// UserRating is a whole rating object kept apart from the float AvgRating above; neither
        /// is computed from the other in this class.
        /// </summary>
        public RatingViewModel UserRating { get; set; }
        public UserEmailIdViewModel EmailDetail { get; set; }
        public UserPhoneViewModel PhoneDetail { get; set; }
        public List<AdvancedSeriesViewModel> SeriesList { get; set; }
    }
}
