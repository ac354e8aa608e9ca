namespace PrivoRo.Models.Record
{
    public class ServiceMasterViewModel
    {
    }
}
