namespace PrivoRo.Models.Common
{
    public enum MediaType
    {
        IMAGE = 1,
        Image = 1,
        VIDEO = 2,
        Video = 2,
        AUDIO = 3,
        Audio = 3,
        SOUNDCLOUD = 4,
        YOUTUBE = 5,
        GalleryImage = 6
    }
}
