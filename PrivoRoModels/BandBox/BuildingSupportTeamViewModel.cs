namespace PrivoRo.Models.BandBox
{
    public class BuildingSupportTeamViewModel
    {
    }
}
