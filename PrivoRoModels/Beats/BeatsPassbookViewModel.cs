/*
 * One passbook line: a float amount of beats, its type number and description, and the module it
 * belongs to, by number and name.
 */
namespace PrivoRo.Models.Beats
{
    public class BeatsPassbookViewModel
    {
        public long BeatId { get; set; }
        public float Beats { get; set; }
        public int BeatType { get; set; }
        public string BeatDescription { get; set; }
        public int ModuleType { get; set; }
        public string ModuleName { get; set; }
        public int CreatedDate { get; set; }
    }
}
