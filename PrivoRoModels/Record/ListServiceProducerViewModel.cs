namespace PrivoRo.Models.Record
{
    public class ListServiceProducerViewModel
    {
    }
}
