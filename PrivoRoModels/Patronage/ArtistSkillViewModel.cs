namespace PrivoRo.Models.Patronage
{
    public class ArtistSkillViewModel
    {
        /// <summary>
        /// Id and name pair used in ArtistProfileViewModel.SkillMaster.
        /// </summary>
        public int SkillId { get; set; }
        public string SkillName { get; set; }
    }
}
