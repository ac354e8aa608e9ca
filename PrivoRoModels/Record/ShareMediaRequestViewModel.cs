/*
 * Names one shared media item and one member; used by the member list, delete, and shared detail
 * operations.
 */
namespace PrivoRo.Models.Record
{
    public class ShareMediaRequestViewModel
    {
        public long MediaId { get; set; }
        public int MediaType { get; set; }
        public long SharedId { get; set; }
        public long ShareWithId { get; set; }
    }
}
