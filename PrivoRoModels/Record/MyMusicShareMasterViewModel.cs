/*
 * One band with its members; GetShareMasterDetail answers an unpaged list of these.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Record
{
    public class MyMusicShareMasterViewModel
    {
        public long BandId { get; set; }
        public string BandTitle { get; set; }
        public List<MMBandMemberViewModel> BandMemberList { get; set; }
    }
}
