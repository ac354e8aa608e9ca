/*
 * Answer of GetListServiceDetail: the service master list beside one producer with its services.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Record
{
    public class ListServiceDetailViewModel
    {
        public List<ServiceMasterViewModel> ServiceMaster { get; set; }
        public ListServiceProducerViewModel ListServiceProducer { get; set; }
    }
}
