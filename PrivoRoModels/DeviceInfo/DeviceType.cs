/*
 * Device platform: Android is 1, iOS is 2.
 */
namespace PrivoRo.Models.DeviceInfo
{
    public enum DeviceType
    {
        Android = 1,
        IOS = 2
    }
}
