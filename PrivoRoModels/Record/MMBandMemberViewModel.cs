/*
 * One member in MyMusicShareMasterViewModel.BandMemberList: a user id and name.
 */
namespace PrivoRo.Models.Record
{
    public class MMBandMemberViewModel
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
    }
}
