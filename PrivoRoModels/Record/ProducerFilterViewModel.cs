/*
 * Filter of GetFindProducerList and GetFavoriteProducerList: search text, a geo location and two
 * ids.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Record
{
    public class ProducerFilterViewModel
    {
        public long ProducerId { get; set; }
        public string SearchText { get; set; }
        public GeoLocationViewModel Location { get; set; }
        public long FavoriteId { get; set; }
    }
}
