/*
 * Names one module item and carries fields some operations use: media type, sub-item id, album
 * code, skills, search text and a nullable TopicType.
 */
namespace PrivoRo.Models.Common
{
    public class ModuleIdRequestModel
    {
        public long ModuleId { get; set; }
        public CMModules Module { get; set; }
        public MediaType MediaType { get; set; }
        public long SubModuleId { get; set; }
        public string AlbumCode { get; set; }
        public string Skills { get; set; }
        public string SearchText { get; set; }
        public TopicType? TopicType { get; set; }
    }
}
