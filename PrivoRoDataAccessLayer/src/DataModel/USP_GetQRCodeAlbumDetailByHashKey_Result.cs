/*
 * Holds one album row with title, picture, type, status, description, audit fields, a media list
 * and AlbumNID, all as plain settable properties. The date members are int rather than DateTime,
 * so any date conversion happens outside this class.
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
    public class USP_GetQRCodeAlbumDetailByHashKey_Result
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string AlbumPic { get; set; }
        public int Type { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public int CreatedDate { get; set; }
        public long CreatedBy { get; set; }
        public int ModifiedDate { get; set; }
        public int ModifiedBy { get; set; }
        public string MediaList { get; set; }
        public int AlbumNID { get; set; }
    }
}
