/*
 * Asks to join a room's waiting list, with a free-text description.
 */
namespace PrivoRo.Models.BandBox
{
    public class JoinBandBoxWaitingListRequestViewModel
    {
        public int RoomId { get; set; }
        public string Description { get; set; }
    }
}
