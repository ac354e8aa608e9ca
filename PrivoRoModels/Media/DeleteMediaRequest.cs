/*
 * Names one media item by module, owner and three URLs; MediaDAL.UpdateSingleMediaType fills one
 * as an out parameter, which MediaBL ignores.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Media
{
    public class DeleteMediaRequest
    {
        public CMModules Module { get; set; }
        public long UserId { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
    }
}
