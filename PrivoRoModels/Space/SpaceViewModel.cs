namespace PrivoRo.Models.Space
{
    public class SpaceViewModel
    {
    }
}
