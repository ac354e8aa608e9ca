namespace PrivoRo.Models.Record
{
    public class CreateUpdateProducerProfile
    {
    }
}
