namespace PrivoRo.Models.Record
{
    public class ProducerServicesViewModel
    {
    }
}
