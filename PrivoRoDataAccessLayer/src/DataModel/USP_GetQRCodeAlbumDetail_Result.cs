/*
 * Holds one album row with the same members as USP_GetQRCodeAlbumDetailByHashKey_Result minus
 * AlbumNID, in a different order. The two are separate types, so moving data between them takes
 * member-by-member copying. MediaList is one string that the caller must parse.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
namespace PrivoRo.DataAccessLayer.DataModel
{
    public class USP_GetQRCodeAlbumDetail_Result
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string AlbumPic { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public int CreatedDate { get; set; }
        public long CreatedBy { get; set; }
        public int ModifiedDate { get; set; }
        public int ModifiedBy { get; set; }
        public string MediaList { get; set; }
        public string Description { get; set; }
    }
}
