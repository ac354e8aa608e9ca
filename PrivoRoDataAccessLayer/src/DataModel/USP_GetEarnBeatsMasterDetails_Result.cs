/*
 * Row type for USP_GetEarnBeatsMasterDetails. Beats is null when its column is NULL, and
 * EarnBeadModuleType is a string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    
    public partial class USP_GetEarnBeatsMasterDetails_Result
    {
        public int Id { get; set; }
        public string EarnBeadModuleType { get; set; }
        public Nullable<int> Beats { get; set; }
        public string ModuleDescription { get; set; }
    }
}
