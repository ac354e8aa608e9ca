/*
 * None, 0, is the default of an unset sort field.
 */
namespace PrivoRo.Models.ForSale
{
    public enum EquipmentSortOrder
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }
}
