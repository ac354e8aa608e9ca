namespace PrivoRo.Models.Read
{
    public class ReadDetailViewModel
    {
    }
}
