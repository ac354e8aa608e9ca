namespace PrivoRo.Models.Patronage
{
    public class PatronViewModel
    {
    }
}
