namespace PrivoRo.Models.Beats
{
    public class BeatsPassbookViewModel
    {
    }
}
