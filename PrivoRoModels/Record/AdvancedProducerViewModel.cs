namespace PrivoRo.Models.Record
{
    public class AdvancedProducerViewModel
    {
    }
}
