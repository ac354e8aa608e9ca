namespace PrivoRo.Models.Space
{
    public class SpaceFilterViewModel
    {
    }
}
