/*
 * Input to create or update a lesson with its series list. SubCategoryId is nullable, and the
 * client's IP address travels in the body.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Learn
{
    public class CreateUpdateLessonViewModel
    {
        public long LessonId { get; set; }
        public string LessonName { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public int? SubCategoryId { get; set; }
        public int LevelId { get; set; }
        public int GroupId { get; set; }
        public IsYesNo IsLessonPrivate { get; set; }
        /// <summary>
        /// IsLessonPicChanged goes with the two picture URLs below it.
        /// </summary>
        public IsYesNo IsLessonPicChanged { get; set; }
        public string LessonPicURL { get; set; }
        public string LessonPicURL_T { get; set; }
        public string IPAddress { get; set; }
        public List<SeriesViewModel> SeriesDetail { get; set; }
    }
}
