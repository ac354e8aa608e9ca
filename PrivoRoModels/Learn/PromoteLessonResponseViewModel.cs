/*
 * Pairs one lesson's details with one teacher's details in a single response.
 */
namespace PrivoRo.Models.Learn
{
    public class PromoteLessonResponseViewModel
    {
        public MyLessonViewModel LessonDetail { get; set; }
        public FindTeacherViewModel TeacherDetail { get; set; }
    }
}
