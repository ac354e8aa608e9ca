/*
 * Kind of a discussion topic, numbered 1 to 6.
 */
namespace PrivoRo.Models.Common
{
    public enum TopicType
    {
        Music = 1,
        Discussion = 2,
        OpenTalk = 3,
        General = 4,
        Feed = 5,
        Band = 6
    }
}
