namespace PrivoRo.Models.BandBox
{
    public class BuildingInfoViewModel
    {
    }
}
