/*
 * Reads and writes album data through stored procedures on one Entity Framework context and wraps
 * each outcome in a CommonServiceResponse, where Result 1 means success and Result 0 comes with an
 * Error_value. The read methods map procedure rows onto AlbumViewModel and turn each row's XML
 * media column into a list of AlbumMediaViewModel. Adding a favorite first resolves the album
 * through GetAlbumDetail or GetAlbumDetail_HashKey and then calls the shared add/remove procedure
 * with flag 1. Removing calls that same procedure directly with flag 0. The NFC methods save a
 * card ID, list albums for card writing and link a card to an album, each judging success by a
 * positive returned ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Utilities;
using PrivoRo.Models.Common;
using System.Data.Entity.Core.Objects;
using PrivoRo.Models;
using PrivoRo.Models.QRCode;
using System.Web;
namespace PrivoRo.DataAccessLayer
{
   public class QRCodeAlbumDAL
    {
        /// <summary>
        /// Static, so every instance writes through the same logger; the Info calls mark entry to
        /// each method, and the Error calls record the exception before a generic 101 response is
        /// returned.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Every method in the class calls its stored procedures through this one context, so all
        /// calls on an instance share it and its lifetime.
        /// </summary>
        private DataModel.PrivoRoEntities _dbContext;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public QRCodeAlbumDAL()
        {
            // The context is built once here rather than per call, which is why one instance
            // serves all of its methods.
            _dbContext = new DataModel.PrivoRoEntities();
        }

        /// <summary>
        /// Function to get QR Code Album Detail
        /// </summary>
        /// <param name="_Request">Album Id</param>
        /// <returns>Album Detail</returns>
        public CommonServiceResponse<AlbumViewModel> GetAlbumDetail(string _Request)
        {
            logger.Info("Data Access Layer: GetAlbumDetail function called.");
            // The response is created before the try block so that the catch block can fill in
            // Result and Error_value on the same object.
            var _ResponseItemList = new CommonServiceResponse<AlbumViewModel>();



            try
            {
                // Only the first row is used; an empty result gives null from FirstOrDefault and
                // leads to the "Album not found" branch.
                USP_GetQRCodeAlbumDetail_Result Obj = _dbContext.USP_GetQRCodeAlbumDetail(_Request).FirstOrDefault();

                if (Obj != null)
                {
                    AlbumViewModel album = new AlbumViewModel();
                    album.AlbumId = Obj.Id;
                    album.Title = Obj.Title;
                    album.Description = Obj.Description;
                    album.AlbumPicURL = Obj.AlbumPic;
                    album.Type = Obj.Type;
                    album.Status = Obj.Status;                    
                    album.CreatedDate = Obj.CreatedDate;

                    // A null MediaList column skips deserialization and leaves MediaList as
                    // AlbumViewModel sets it, so an album with no media still succeeds.
                    if (Obj.MediaList != null)
                    {
                        // The XML is deserialized inside the try block, so malformed media XML
                        // ends in the 101 response instead of a partial album.
                        album.MediaList = GenericSerializer.XMLDeserializer<List<AlbumMediaViewModel>>(Convert.ToString(Obj.MediaList));
                    }                      

                    // Result 1 together with a filled Result_value is the success signal that
                    // AddAlbumToFavouriteList checks before it touches favorites.
                    _ResponseItemList.Result = 1;
                    _ResponseItemList.Result_value = new AlbumViewModel();
                    _ResponseItemList.Result_value = album;
                }
                else {
                    // Error code 111 marks a missing album, which callers can tell apart from 101,
                    // the code for an exception.
                    _ResponseItemList.Result = 0;
                    _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Album not found." };
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in the procedure call, the mapping or the XML, is logged
                // and reported as code 101 with a fixed message; the exception detail stays in the
                // log only.
                logger.Error(ex);
                _ResponseItemList.Result = 0;
                _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting album details." };
            }

            return (_ResponseItemList);
        }

        /// <summary>
        /// Function to get QR Code Album Detail using hash key
        /// </summary>
        /// <param name="_Request">Album hash key</param>
        /// <returns>Album Detail</returns>
        public CommonServiceResponse<AlbumViewModel> GetAlbumDetail_HashKey(string _Request)
        {
            logger.Info("Data Access Layer: GetAlbumDetail_HashKey function called.");
            var _ResponseItemList = new CommonServiceResponse<AlbumViewModel>();



            try
            {
                // Same mapping as GetAlbumDetail, but the album is found by its hash key, and
                // AlbumNId is also copied, which GetAlbumDetail does not do.
                USP_GetQRCodeAlbumDetailByHashKey_Result Obj = _dbContext.USP_GetQRCodeAlbumDetailByHashKey(_Request).FirstOrDefault();

                if (Obj != null)
                {
                    AlbumViewModel album = new AlbumViewModel();
                    album.AlbumId = Obj.Id;
                    album.Title = Obj.Title;
                    album.Description = Obj.Description;
                    album.AlbumNId = Obj.AlbumNID;
                    album.AlbumPicURL = Obj.AlbumPic;
                    album.Type = Obj.Type;
                    album.Status = Obj.Status;
                    album.CreatedDate = Obj.CreatedDate;

                    if (Obj.MediaList != null)
                    {
                        album.MediaList = GenericSerializer.XMLDeserializer<List<AlbumMediaViewModel>>(Convert.ToString(Obj.MediaList));
                    }

                    // This success result is what AddAlbumToFavouriteList relies on when a request
                    // carries an album code in place of a numeric ID.
                    _ResponseItemList.Result = 1;
                    _ResponseItemList.Result_value = new AlbumViewModel();
                    _ResponseItemList.Result_value = album;
                }
                else
                {
                    _ResponseItemList.Result = 0;
                    _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Album not found." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ResponseItemList.Result = 0;
                _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting album details." };
            }

            return (_ResponseItemList);
        }

        /// <summary>
        /// Function to get Album list
        /// </summary>
        /// <param name="_UserId">long</param>
        /// <returns>Album List</returns>
        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList(long _UserId)
        {
            logger.Info("Data Access Layer: GetAlbumList function called.");
            var _ResponseItemList = new CommonServiceResponse<List<AlbumViewModel>>();



            try
            {                
                List<AlbumViewModel> _AlbumList = new List<AlbumViewModel>();

                // The procedure returns one row per album for the given user, and the rows are
                // read as the foreach enumerates them.
                ObjectResult<USP_GetAlbumList_CMLibrary_Result> obj = _dbContext.USP_GetAlbumList_CMLibrary(_UserId);


                // Only a null result reaches the 111 branch; a user with no albums gets Result 1
                // with an empty list.
                if (obj != null)
                {
                    foreach (var retObj in obj)
                    {
                        AlbumViewModel album = new AlbumViewModel();
                        album.AlbumId = retObj.Id;
                        album.Title = retObj.Title;
                        album.Description = retObj.Description;
                        album.AlbumPicURL = retObj.AlbumPic;
                        album.Type = retObj.Type;
                        album.Status = retObj.Status;
                        // Besides the detail fields, list rows carry the user's favorite link ID
                        // and the like count, which the detail lookups do not set.
                        album.FavoriteId =(long)retObj.FavoriteAlbumId;
                        album.LikeCount = retObj.LikeCount;
                        album.CreatedDate = retObj.CreatedDate;

                        if (retObj.MediaList != null)
                        {
                            album.MediaList = GenericSerializer.XMLDeserializer<List<AlbumMediaViewModel>>(Convert.ToString(retObj.MediaList));
                        }
                        // Albums are added in the order the procedure returns them.
                        _AlbumList.Add(album);
                    }
                    // If any row throws during mapping or deserialization, control jumps to the
                    // catch block, and the albums already built are discarded.
                    _ResponseItemList.Result = 1;
                    _ResponseItemList.Result_value = new List<AlbumViewModel>();
                    _ResponseItemList.Result_value = _AlbumList;
                }
                else {
                    _ResponseItemList.Result = 0;
                    _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Album not found." };
                
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ResponseItemList.Result = 0;
                _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting album details." };
            }

            return (_ResponseItemList);
        }

        /// <summary>
        /// Function to get favorite album list
        /// </summary>
        /// <param name="_UserId">long</param>
        /// <returns>Favorite Album List</returns>
        public CommonServiceResponse<List<AlbumViewModel>> GetFavoriteAlbumList(long _UserId)
        {
            logger.Info("Data Access Layer: GetFavoriteAlbumList function called.");
            var _ResponseItemList = new CommonServiceResponse<List<AlbumViewModel>>();



            try
            {
                List<AlbumViewModel> _AlbumList = new List<AlbumViewModel>();

                // Same row mapping as GetAlbumList, but it reads from the favorites procedure, and
                // FavoriteAlbumId is assigned without a cast.
                ObjectResult<USP_GetAlbumList_CMLibrary_Favorite_Result> obj = _dbContext.USP_GetAlbumList_CMLibrary_Favorite(_UserId);


                if (obj != null)
                {
                    foreach (var retObj in obj)
                    {
                        AlbumViewModel album = new AlbumViewModel();
                        album.AlbumId = retObj.Id;
                        album.Title = retObj.Title;
                        album.Description = retObj.Description;
                        album.AlbumPicURL = retObj.AlbumPic;
                        album.Type = retObj.Type;
                        album.Status = retObj.Status;
                        album.CreatedDate = retObj.CreatedDate;
                        album.FavoriteId = retObj.FavoriteAlbumId;
                        album.LikeCount = retObj.LikeCount;

                        if (retObj.MediaList != null)
                        {
                            album.MediaList = GenericSerializer.XMLDeserializer<List<AlbumMediaViewModel>>(Convert.ToString(retObj.MediaList));
                        }
                        _AlbumList.Add(album);
                    }
                    // As in GetAlbumList, zero favorites still yields Result 1 with an empty list,
                    // not error 111.
                    _ResponseItemList.Result = 1;
                    _ResponseItemList.Result_value = new List<AlbumViewModel>();
                    _ResponseItemList.Result_value = _AlbumList;
                }
                else
                {
                    _ResponseItemList.Result = 0;
                    _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Album not found." };
                
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ResponseItemList.Result = 0;
                _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting album details." };
            }

            return (_ResponseItemList);
        }

        /// <summary>
        /// Function to add Album to favorite list
        /// </summary>
        /// <param name="_Request">AlbumId</param>
        /// <param name="UserId">UserId</param>
        /// <param name="IPAddress">IP Address</param>
        /// <returns>Response</returns>
        public CommonServiceResponse<AlbumViewModel> AddAlbumToFavouriteList(ModuleIdRequestModel _Request, long UserId,string IPAddress)
        {
            logger.Info("Data Access Layer: AddAlbumToFavouriteList function called.");
            // ModuleId and AlbumCode are logged so that the branch chosen below can be traced from
            // the log.
            logger.Info(_Request.ModuleId);
            logger.Info(_Request.AlbumCode);
            CommonServiceResponse<AlbumViewModel> response = new CommonServiceResponse<AlbumViewModel>();
            try
            {
                // A ModuleId of zero selects lookup by album code; any other value is treated as
                // the album ID. A ModuleId that Convert.ToInt64 cannot convert throws and ends in
                // the 101 response.
                if(Convert.ToInt64(_Request.ModuleId) == 0)
                {
                    // With ModuleId zero and an empty AlbumCode, no lookup runs and response keeps
                    // the values of a newly constructed CommonServiceResponse, so the procedure
                    // below runs only if that Result equals 1.
                    if (!string.IsNullOrEmpty(_Request.AlbumCode))
                    {
                        logger.Info("state 1");
                        // The lookup's whole response is adopted, so a 111 or 101 from the lookup
                        // is returned unchanged and no favorite is written.
                        response = GetAlbumDetail_HashKey(_Request.AlbumCode);
                    }
                }
                else
                {
                    logger.Info("state 2");
                    // GetAlbumDetail takes a string, so the numeric ModuleId is passed in its
                    // string form, for example 25 becomes "25".
                    response = GetAlbumDetail(_Request.ModuleId.ToString());
                    logger.Info(response.Result);
                    if (response.Result_value != null)
                    {
                        logger.Info(response.Result_value.AlbumId);
                    }
                }

                // The album ID sent to the procedure comes from the lookup result, not from the
                // request, so a hash-key request is resolved to the stored numeric ID first.
                if (response.Result == 1)
                { 
                        // These output parameters are filled by the procedure call; their names
                        // must match the procedure's output parameter names for the values to come
                        // back.
                        ObjectParameter ReturnId = new ObjectParameter("ID", typeof(long));
                        ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(long));
                        ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));


                        // Flag 1 selects the add path of the shared procedure;
                        // RemoveAlbumFromFavouriteList calls the same procedure with 0.
                        // SubModuleId is passed through from the request.
                        _dbContext.USP_AddOrRemoveAlbumFavoriteList(UserId, 1, response.Result_value.AlbumId, _Request.SubModuleId, IPAddress, ReturnId, ErrorCode, ErrorText);

                        // On a positive ReturnId, the procedure's message goes into Error_value
                        // while Result stays 1 from the lookup. Callers therefore must judge
                        // success by Result, not by whether Error_value is present. When ReturnId
                        // is not positive, Result becomes 0 and the procedure's code and text are returned.
                        if (Convert.ToInt64(ReturnId.Value) > 0)
                        {
                            response.Error_value = new CommonCustomError();
                            response.Error_value.ErrorText = ErrorText.Value.ToString();
                        }
                        else
                        {
                            response.Result = 0;
                            // The procedure's long error code is narrowed with Convert.ToInt32,
                            // which throws for a value outside the int range and would turn the
                            // reply into the 101 response.
                            response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                        }
                    
                }
            }
            catch (Exception ex)
            {
                // Reached for failures in the procedure call or when reading its outputs; the
                // lookup methods catch their own exceptions and do not land here.
                logger.Info("state 3");
                logger.Error(ex);
                // Any album detail already placed in Result_value by the lookup stays on the
                // response, so callers should read only Error_value when Result is 0.
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding Album to favorite list." };
            }

            return response;
        }

        /// <summary>
        /// Function to remove Album from favourite list
        /// </summary>
        /// <param name="_Request">AlbumId</param>
        /// <param name="UserId">UserId</param>
        /// <param name="IPAddress">IP Address</param>
        /// <returns>Response</returns>
        public CommonServiceResponse<bool> RemoveAlbumFromFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: RemoveAlbumFromFavoriteList function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter ReturnId = new ObjectParameter("ID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(long));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));


                // Unlike adding, removal does no album lookup: ModuleId goes straight to the
                // procedure as the album ID, AlbumCode is ignored and the sub-module argument is
                // fixed at 0.
                _dbContext.USP_AddOrRemoveAlbumFavoriteList(UserId, 0, _Request.ModuleId, 0, IPAddress,  ReturnId, ErrorCode, ErrorText);

                // A positive returned ID is the only success test; for example, ID 7 gives Result
                // 1 and true, while ID 0 gives Result 0 with the procedure's own code and text.
                if (Convert.ToInt64(ReturnId.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    // Result_value is not set on failure, so it keeps the default value of bool,
                    // which is false.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in removing Album from favorite list." };
            }

            return response;

        }

        /// <summary>
        /// Function to save song card id
        /// </summary>
        /// <param name="_NFCID">NFC card id</param>
        /// <returns>Saved record id</returns>
        public CommonServiceResponse<long> SaveSongCardUID(string _NFCID)
        {
            logger.Info("Data Access Layer: SaveSongCardUID function called.");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            try
            {
                ObjectParameter ReturnId = new ObjectParameter("ID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(long));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));



                // The card ID string is passed to the procedure as given, and the new record's ID
                // comes back through ReturnId.
                _dbContext.USP_SaveNFCUID(_NFCID, ReturnId, ErrorCode, ErrorText);

                // The returned ID is both the success test and the payload; for example, ReturnId
                // 42 gives Result 1 and Result_value 42.
                if (Convert.ToInt64(ReturnId.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = Convert.ToInt64(ReturnId.Value);
                }
                else
                {
                    // On failure the procedure's own error code and text are returned, so callers
                    // see its reason and not the generic 101.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding NFC ID Detail." };
            }

            return response;

        }

        /// <summary>
        /// Function to Get Album Detail to write NFC Card
        /// </summary>
        /// <returns>Album List</returns>
        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList_ToWriteNFC()
        {
            logger.Info("Data Access Layer: GetAlbumList_ToWriteNFC function called.");
            var _ResponseItemList = new CommonServiceResponse<List<AlbumViewModel>>();
           
            try
            {
                List<AlbumViewModel> _AlbumList = new List<AlbumViewModel>();

                // The procedure is called with the fixed argument 1, and every row it returns is
                // mapped.
                ObjectResult<USP_GetAlbumList_ToWriteNFC_Result> obj = _dbContext.USP_GetAlbumList_ToWriteNFC(1);


                if (obj != null)
                {
                    foreach (var retObj in obj)
                    {
                        AlbumViewModel album = new AlbumViewModel();
                        album.AlbumId = retObj.Id;
                        // AlbumNId and NFC_URL are set here for the card-writing list; the other
                        // list methods do not copy them.
                        album.AlbumNId = retObj.AlbumNID;
                        album.Title = retObj.Title;
                        album.Description = retObj.Description;
                        album.AlbumPicURL = retObj.AlbumPic;
                        album.Type = retObj.Type;
                        album.Status = retObj.Status;
                        album.FavoriteId = (long)retObj.FavoriteAlbumId;
                        album.LikeCount = retObj.LikeCount;
                        album.CreatedDate = retObj.CreatedDate;
                        // NFC_URL comes from the procedure's NFCURL column, and only this method
                        // fills it.
                        album.NFC_URL = retObj.NFCURL;

                        if (retObj.MediaList != null)
                        {
                            album.MediaList = GenericSerializer.XMLDeserializer<List<AlbumMediaViewModel>>(Convert.ToString(retObj.MediaList));
                        }

                        _AlbumList.Add(album);
                    }
                    // As in the other list methods, an empty result still counts as success with
                    // an empty list.
                    _ResponseItemList.Result = 1;
                    _ResponseItemList.Result_value = new List<AlbumViewModel>();
                    _ResponseItemList.Result_value = _AlbumList;
                }
                else
                {
                    _ResponseItemList.Result = 0;
                    _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Album not found." };

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _ResponseItemList.Result = 0;
                _ResponseItemList.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting album details." };
            }

            return (_ResponseItemList);
        }

        /// <summary>
        /// Function to link an NFC card with an album
        /// </summary>
        /// <param name="_NFCID">NFC card id</param>
        /// <param name="AlbumId">Album Id</param>
        /// <param name="LinkHashKey">Link hash key</param>
        /// <returns>Saved record id</returns>
        public CommonServiceResponse<long> SaveNFCAlbumLinkDetail(string _NFCID, int AlbumId, string LinkHashKey)
        {
            logger.Info("Data Access Layer: SaveSongCardUID function called.");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            try
            {
                ObjectParameter ReturnId = new ObjectParameter("ID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(long));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));



                // The card ID, album ID and link hash key are saved in one procedure call, whose
                // output parameters report either the new link record's ID or an error.
                _dbContext.USP_SaveNFCAblumLinkDetail(_NFCID, AlbumId,LinkHashKey, ReturnId, ErrorCode, ErrorText);

                // A positive ID means the link was stored, and that ID becomes Result_value; zero
                // or less returns the procedure's error code and text with Result 0.
                if (Convert.ToInt64(ReturnId.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = Convert.ToInt64(ReturnId.Value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed conversion of the output values, are logged and
                // reported as code 101 with a message about linking the card.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in link card with album." };
            }

            return response;

        }
    }
}
