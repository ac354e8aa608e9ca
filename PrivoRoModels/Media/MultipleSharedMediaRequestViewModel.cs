namespace PrivoRo.Models.Media
{
    public class MultipleSharedMediaRequestViewModel
    {
    }
}
