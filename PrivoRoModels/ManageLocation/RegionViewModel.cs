namespace PrivoRo.Models.ManageLocation
{
    public class RegionViewModel
    {
    }
}
