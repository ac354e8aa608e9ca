namespace PrivoRo.Models.Common
{
    public class ModuleIdRequestModel
    {
    }
}
