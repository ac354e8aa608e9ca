/*
 * Holds one passbook entry: beat id, a double amount of beats, a nullable beat type code,
 * description, module type code with its name, and a creation time as an int.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetPatronageLutePassbook_Result
    {
        public long BeatId { get; set; }
        public double Beats { get; set; }
        public Nullable<int> BeatType { get; set; }
        public string Description { get; set; }
        public int ModuleType { get; set; }
        public string Module { get; set; }
        public int CreatedDate { get; set; }
    }
}
