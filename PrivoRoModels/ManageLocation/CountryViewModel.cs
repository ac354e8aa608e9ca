namespace PrivoRo.Models.ManageLocation
{
    public class CountryViewModel
    {
    }
}
