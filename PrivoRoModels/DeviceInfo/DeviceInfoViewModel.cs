/*
 * A client device: its id, registered app id and Android or iOS type.
 */
namespace PrivoRo.Models.DeviceInfo
{
    public class DeviceInfoViewModel
    {
        public string DeviceId { get; set; }
        public string RegisteredAppId { get; set; }
        public DeviceType DeviceType { get; set; }
    }
}
