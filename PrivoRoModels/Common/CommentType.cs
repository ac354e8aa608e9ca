namespace PrivoRo.Models.Common
{
    public enum CommentType
    {
        NORMAL = 1,
        MUSIC = 2,
        IMAGE = 3,
        VIDEO = 4,
        POLL = 5
    }
}
