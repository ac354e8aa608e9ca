namespace PrivoRo.Models.ForSale
{
    public class AddUpdateEquipmentViewModel
    {
    }
}
