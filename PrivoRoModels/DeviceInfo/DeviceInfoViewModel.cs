namespace PrivoRo.Models.DeviceInfo
{
    public class DeviceInfoViewModel
    {
    }
}
