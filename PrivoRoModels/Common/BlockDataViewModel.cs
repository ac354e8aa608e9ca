namespace PrivoRo.Models.Common
{
    public class BlockDataViewModel
    {
    }
}
