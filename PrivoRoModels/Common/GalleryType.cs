namespace PrivoRo.Models.Common
{
    public enum GalleryType
    {
        PROFILE = 1,
        GALLERY = 2
    }
}
