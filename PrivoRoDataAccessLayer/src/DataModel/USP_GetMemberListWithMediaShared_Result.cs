/*
 * Describes one member with whom media was shared: a nullable member id, name and picture URLs,
 * and an optional band with its title and a nullable creation time.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetMemberListWithMediaShared_Result
    {
        public Nullable<long> SharedWithId { get; set; }
        public string UserName { get; set; }
        public string PicURL { get; set; }
        public string ThumbPicURL { get; set; }
        public Nullable<long> BandId { get; set; }
        public string BandTitle { get; set; }
        public Nullable<int> CreatedDate { get; set; }
    }
}
