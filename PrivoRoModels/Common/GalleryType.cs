/*
 * Picture kinds by number; similar names differ, as PROFILE is 1 but Profile is 6.
 */
namespace PrivoRo.Models.Common
{
    public enum GalleryType
    {
        PROFILE = 1,
        GALLERY = 2,
        Images = 3,
        DiscussImages = 4,
        PrimaryImage = 5,
        Profile = 6,
        PHOTO = 7,
        Normal = 8,
        Image = 9,
        SecondaryImage = 10,
        ProfilePicture = 11,
        For_Sale = 12,
        DefaultPhotos = 13
    }
}
