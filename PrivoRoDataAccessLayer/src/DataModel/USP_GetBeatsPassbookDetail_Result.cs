/*
 * Row type for USP_GetBeatsPassbookDetail, holding one passbook entry.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetBeatsPassbookDetail_Result
    {
        public long BeatId { get; set; }
        /// <summary>
        /// Beats is a double, BeatType is a short and ModuleType is an int; none of them is
        /// nullable.
        /// </summary>
        public double Beats { get; set; }
        public short BeatType { get; set; }
        public int ModuleType { get; set; }
        public string Module { get; set; }
        public string Description { get; set; }
        public int CreatedDate { get; set; }
    }
}
