/*
 * Carries only a CMModules value for a song or video promotion request.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Beats
{
    public class PromoteSongVideoRequestViewModel
    {
        public CMModules ModuleType { get; set; }
    }
}
