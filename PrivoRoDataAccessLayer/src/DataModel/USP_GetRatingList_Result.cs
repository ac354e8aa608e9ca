/*
 * Holds one rating row: the score with its title and text, the rating user's id, name and
 * pictures, an owner id, and int-typed created and modified dates. Every member is a non-nullable
 * value type or a string, so an unset number reads 0 rather than null.
 */
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetRatingList_Result
    {
        public long RatingId { get; set; }
        public int Rating { get; set; }
        public string RatingTitle { get; set; }
        public string RatingDescription { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public long OwnerId { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
    }
}
