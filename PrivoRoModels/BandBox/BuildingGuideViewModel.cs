namespace PrivoRo.Models.BandBox
{
    public class BuildingGuideViewModel
    {
    }
}
