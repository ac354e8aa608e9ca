/*
 * One entry of the service master list: an int id and a title.
 */
namespace PrivoRo.Models.Record
{
    public class ServiceMasterViewModel
    {
        public int Id { get; set; }
        public string ServiceTitle { get; set; }
    }
}
