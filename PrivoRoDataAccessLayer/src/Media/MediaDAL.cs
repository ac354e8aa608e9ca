/*
 * Records media changes through stored procedures: it replaces a single media item, adds one item
 * to a module that can hold several, and deletes media by id. Each method calls one procedure on
 * the instance's entity context, treats an output Result above zero as success, and returns a
 * CommonServiceResponse with Result set to 1 or 0. Returned URLs are built by prepending the
 * CDN_URL that the procedure outputs to the relative paths the caller sent. Failures report code
 * 102 when the procedure refuses and 101 when an exception is caught and logged.
 */
using System;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using NLog;


namespace PrivoRo.DataAccessLayer.Media
{
    public class MediaDAL
    {
        /// <summary>
        /// Created in the constructor and shared by every method of the instance.
        /// </summary>
        private DataModel.PrivoRoEntities _dbContext;

        public MediaDAL()
        {
            _dbContext = new DataModel.PrivoRoEntities();
        }

        /// <summary>
        /// On success the returned URLs are absolute, and _OldMedia carries the module, user and
        /// URLs of the replaced media; on failure _OldMedia is left as an empty request.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<MediaViewModel> UpdateSingleMediaType(UploadMediaRequest _Request, long UserId, 
            out DeleteMediaRequest _OldMedia)
        {
            logger.Info("Data Access Layer: UpdateSingleMediaType function called.");
            PrivoRo.Models.Common.CommonServiceResponse<MediaViewModel> serObj = new CommonServiceResponse<MediaViewModel>();
            // Assigned before the try because an out parameter must be set on every exit,
            // including the catch path.
            _OldMedia = new DeleteMediaRequest();

            try
            {
                // The procedure fills Result, CDN_URL and the three old URL outputs; only Result
                // decides success.
                System.Data.Entity.Core.Objects.ObjectParameter Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter CDN_URL = new System.Data.Entity.Core.Objects.ObjectParameter("CDN_URL", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter OldURL = new System.Data.Entity.Core.Objects.ObjectParameter("OldURL", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter OldURL_T = new System.Data.Entity.Core.Objects.ObjectParameter("OldURL_T", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter OldURL_S = new System.Data.Entity.Core.Objects.ObjectParameter("OldURL_S", typeof(string));

                _dbContext.USP_UpdateSingleMediaType(UserId, (int)_Request.Module, _Request.ModuleId, (int)_Request.TypeOfMedia, _Request.MediaURL, _Request.MediaURL_T, _Request.MediaURL_S, CDN_URL, OldURL, OldURL_T, OldURL_S, Result);

                if (Convert.ToInt32(Result.Value) > 0)
                {
                    serObj.Result = 1;
                    // Each URL is the CDN prefix plus the caller's relative path; with prefix P
                    // and MediaURL a.jpg the result is Pa.jpg, and a null path leaves just the
                    // prefix.
                    serObj.Result_value = new MediaViewModel() {
                        MediaURL = Convert.ToString(CDN_URL.Value) + _Request.MediaURL,
                        MediaURL_T = Convert.ToString(CDN_URL.Value) + _Request.MediaURL_T,
                        MediaURL_S = Convert.ToString(CDN_URL.Value) + _Request.MediaURL_S
                    };

                    // _OldMedia carries the URLs of the replaced media that the procedure returns.
                    _OldMedia.Module = _Request.Module;
                    _OldMedia.UserId = UserId;
                    // The old URLs are kept exactly as the procedure returned them, without the
                    // CDN prefix that is added to the new ones.
                    _OldMedia.MediaURL = Convert.ToString(OldURL.Value);
                    _OldMedia.MediaURL_T = Convert.ToString(OldURL_T.Value);
                    _OldMedia.MediaURL_S = Convert.ToString(OldURL_S.Value);
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = "Error in uploading the media." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);

                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating the media." };
            }
            return serObj;
        }

        /// <summary>
        /// Adds a media item for a module that can hold several, passes the caller's IP address to
        /// the procedure, and returns the new item with its id taken from Result.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<MediaViewModel> UpdateMultipleMediaType(UploadMediaRequest _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: UpdateMultipleMediaType function called.");
            PrivoRo.Models.Common.CommonServiceResponse<MediaViewModel> serObj = new CommonServiceResponse<MediaViewModel>();

            try
            {
                System.Data.Entity.Core.Objects.ObjectParameter CDN_URL = new System.Data.Entity.Core.Objects.ObjectParameter("CDN_URL", typeof(string));

                System.Data.Entity.Core.Objects.ObjectParameter Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));


                _dbContext.USP_UpdateMultipleMediaType(UserId, (int)_Request.Module, _Request.ModuleId, (int)_Request.TypeOfMedia, _Request.MediaURL, _Request.MediaURL_T, _Request.MediaURL_S, IPAddress, CDN_URL, Result, ErrorCode, ErrorText);

                // Result is both the success flag and the new media id: a value of 0 or less means
                // failure, while, for example, 42 gives MediaId 42.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    serObj.Result = 1;
                    serObj.Result_value = new MediaViewModel()
                    {
                        MediaId = Convert.ToInt64(Result.Value),
                        MediaType = _Request.TypeOfMedia,
                        MediaURL = Convert.ToString(CDN_URL.Value) + _Request.MediaURL,
                        MediaURL_T = Convert.ToString(CDN_URL.Value) + _Request.MediaURL_T,
                        MediaURL_S = Convert.ToString(CDN_URL.Value) + _Request.MediaURL_S
                    };
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = "Error in uploading the media." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);

                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating the media." };
            }
            return serObj;
        }

        /// <summary>
        /// Deletes the media listed in MediaIds, which is passed unchanged to the procedure as one
        /// string; it returns true only when the procedure's Result is above zero.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<bool> DeleteMediaDetail(string MediaIds, long UserId)
        {
            logger.Info("Data Access Layer: DeleteMediaDetail function called.");
            CommonServiceResponse<bool> serObj = new CommonServiceResponse<bool>();

            try
            {
                System.Data.Entity.Core.Objects.ObjectParameter Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                _dbContext.USP_DeleteMulitpleMedia(UserId, MediaIds, Result, ErrorCode, ErrorText);

                if (Convert.ToInt32(Result.Value) > 0)
                {
                    serObj.Result = 1;
                    serObj.Result_value = true;
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = "Error in deleting the media." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);

                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting the media." };
            }
            return serObj;
        }

        /// <summary>
        /// One logger for the class, created at type initialization and named after MediaDAL.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
