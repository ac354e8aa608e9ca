namespace PrivoRo.Models.ManageLocation
{
    public class CityViewModel
    {
    }
}
