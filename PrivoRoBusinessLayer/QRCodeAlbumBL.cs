/*
 * Serves album lookups, a user's album and favourite lists, favourite add and remove, and NFC card
 * work by forwarding each call to one QRCodeAlbumDAL made in the constructor. Every method returns
 * the DAL's response object as it came back, so success and error codes are set below this layer.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer;
using PrivoRo.Models.Common;
using PrivoRo.Models.QRCode;

namespace PrivoRo.BusinessLayer
{
    public class QRCodeAlbumBL
    {
        /// <summary>
        /// Made once per instance, and every method here goes through it.
        /// </summary>
        private QRCodeAlbumDAL _QRCodeAlbumDAL;

        public QRCodeAlbumBL()
        {
            _QRCodeAlbumDAL = new QRCodeAlbumDAL();
        }

        public CommonServiceResponse<AlbumViewModel> GetAlbumDetail(string AlbumId)
        {
            return _QRCodeAlbumDAL.GetAlbumDetail(AlbumId);
        }

        public CommonServiceResponse<AlbumViewModel> GetAlbumDetail_HashKey(string HashKey)
        {
            return _QRCodeAlbumDAL.GetAlbumDetail_HashKey(HashKey);
        }

        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList(long UserId)
        {
            return _QRCodeAlbumDAL.GetAlbumList(UserId);
        }

        public CommonServiceResponse<List<AlbumViewModel>> GetFavoriteAlbumList(long UserId)
        {
            return _QRCodeAlbumDAL.GetFavoriteAlbumList(UserId);
        }

        public CommonServiceResponse<AlbumViewModel> AddAlbumToFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            return _QRCodeAlbumDAL.AddAlbumToFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<bool> RemoveAlbumFromFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            return _QRCodeAlbumDAL.RemoveAlbumFromFavouriteList(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<long> SaveSongCardUID(string NFCUID)
        {
            return _QRCodeAlbumDAL.SaveSongCardUID(NFCUID);
        }

        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList_ToWriteNFC()
        {
            return _QRCodeAlbumDAL.GetAlbumList_ToWriteNFC();
        }

        public CommonServiceResponse<long> SaveNFCAlbumLinkDetail(NFCAlbumLinkViewModel _Request)
        {
            // The view model is split into its NFC UID, album id and link hash key before the DAL
            // call, so a null _Request throws here before the DAL is reached.
            return _QRCodeAlbumDAL.SaveNFCAlbumLinkDetail(_Request.NFCUID, _Request.AlbumId, _Request.LinkHashKey);
        }
    }
}
