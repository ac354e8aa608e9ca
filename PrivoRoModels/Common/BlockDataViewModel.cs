/*
 * Names an item by module, item id and owner for a block request.
 */
namespace PrivoRo.Models.Common
{
    public class BlockDataViewModel
    {
        public CMModules ModuleType { get; set; }
        public long ModuleId { get; set; }
        public long ModuleOwnerId { get; set; }
    }
}
