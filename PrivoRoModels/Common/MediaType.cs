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
        // The band gallery's names for stored types 2 and 3.
        SOUNDCLOUD = 2,
        YOUTUBE = 3,
        GalleryImage = 6
    }
}
