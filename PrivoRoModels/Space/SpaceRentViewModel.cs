namespace PrivoRo.Models.Space
{
    public class SpaceRentViewModel
    {
    }
}
