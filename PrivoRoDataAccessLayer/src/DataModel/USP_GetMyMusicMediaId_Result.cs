/*
 * Carries a single media id, held as a string.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMyMusicMediaId_Result
    {
        public string MediaId { get; set; }
    }
}
