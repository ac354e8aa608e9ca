namespace PrivoRo.Models.Lute
{
    public class LutePassbookRequestViewModel
    {
    }
}
