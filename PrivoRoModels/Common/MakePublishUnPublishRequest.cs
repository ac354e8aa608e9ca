/*
 * Sets one module item's publish state; Publish is a plain int.
 */
namespace PrivoRo.Models.Common
{
    public class MakePublishUnPublishRequest
    {
        public long ModuleId { get; set; }
        public CMModules Module { get; set; }
        public int Publish { get; set; }
    }
}
