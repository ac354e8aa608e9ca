namespace PrivoRo.Models.ForSale
{
    public class EquipmentFilterRequest
    {
    }
}
