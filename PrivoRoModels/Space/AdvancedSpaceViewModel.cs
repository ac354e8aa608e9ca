namespace PrivoRo.Models.Space
{
    public class AdvancedSpaceViewModel
    {
    }
}
