/*
 * A passbook summary: the earned and spent beat totals, each with its own list of
 * BeatsPassbookViewModel entries. Each list carries its own page index and record counts, so the
 * two are paged separately.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Beats
{
    public class BeatsPassbookFrontViewModel
    {
        public float TotalEarnedBeats { get; set; }
        public float TotalSpendBeats { get; set; }
        public CommonPagingResultContainer<List<BeatsPassbookViewModel>> EarnedBeatsList { get; set; }
        public CommonPagingResultContainer<List<BeatsPassbookViewModel>> SpendBeatsList { get; set; }
    }
}
