/*
 * Request of ShareMediaWithMember; ShareWithId is a list, where ShareMediaRequestViewModel holds a
 * single id.
 */
using System.Collections.Generic;

namespace PrivoRo.Models.Record
{
    public class MultipleSharedMediaRequestViewModel
    {
        public long BandId { get; set; }
        public long MediaId { get; set; }
        public int MediaType { get; set; }
        public List<long> ShareWithId { get; set; }
    }
}
