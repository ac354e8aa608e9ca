namespace PrivoRo.Models.BandBox
{
    public class BuildingViewModel
    {
    }
}
