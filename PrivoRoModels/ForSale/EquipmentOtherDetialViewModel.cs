namespace PrivoRo.Models.ForSale
{
    public class EquipmentOtherDetialViewModel
    {
    }
}
