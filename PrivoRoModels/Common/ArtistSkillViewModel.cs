namespace PrivoRo.Models.Common
{
    public class ArtistSkillViewModel
    {
    }
}
