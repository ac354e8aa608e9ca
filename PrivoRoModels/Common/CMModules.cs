namespace PrivoRo.Models.Common
{
    /// <summary>
    /// The modules an item can belong to; the number is the ModuleType/ModuleId the procedures store.
    /// </summary>
    public enum CMModules
    {
        User = 1,
        ARTIST = 2,
        BAND = 3,
        Article = 4,
        Read = 4,
        SPACE = 5,
        Space = 5,
        Performance = 6,
        LearnLesson = 7,
        TopicDiscussion = 8,
        Discuss = 8,
        Discussion = 8,
        Producers = 9,
        ProducerMedia = 10,
        EQUIPMENT = 11,
        ForSale_Item = 11,
        PATRONAGE = 12,
        Collaborators = 13,
        Projects = 14,
        Rappers = 15,
        Listen = 16,
        Company = 17,
        CommentEnquiry = 18
    }
}
