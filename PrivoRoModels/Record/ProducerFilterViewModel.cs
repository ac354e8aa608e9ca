namespace PrivoRo.Models.Record
{
    public class ProducerFilterViewModel
    {
    }
}
