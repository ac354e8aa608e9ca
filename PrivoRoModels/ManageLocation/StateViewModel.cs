namespace PrivoRo.Models.ManageLocation
{
    public class StateViewModel
    {
    }
}
