using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Band
{
    /// <summary>
    /// The first page of the user's own bands and of the bands the user is a member of.
    /// </summary>
    public class MyBandDetailViewModel
    {
        public CommonPagingResultContainer<List<BandDetailViewModel>> UserBand { get; set; }
        public CommonPagingResultContainer<List<BandDetailViewModel>> UserBandMember { get; set; }
    }
}
