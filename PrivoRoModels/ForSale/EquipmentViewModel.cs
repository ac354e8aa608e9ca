namespace PrivoRo.Models.ForSale
{
    public class EquipmentViewModel
    {
    }
}
