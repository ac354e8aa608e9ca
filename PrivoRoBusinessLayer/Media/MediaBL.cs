using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using PrivoRo.DataAccessLayer.Media;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using NLog;

namespace PrivoRo.BusinessLayer.Media
{
    /// <summary>
    /// Uploaded files are stored under the "MediaFolder" setting as
    /// &lt;Module&gt;/&lt;UserId&gt;/&lt;guid&gt;&lt;extension&gt;; only that relative path goes to the
    /// database, which adds its own URL prefix. Images are not resized: the same file serves as
    /// thumbnail and small image.
    /// </summary>
    public class MediaBL
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private MediaDAL _MediaDAL;

        public MediaBL()
        {
            _MediaDAL = new MediaDAL();
        }

        /// <summary>
        /// Stores the file and sets the request's URLs to its relative path; Result is false for a
        /// missing or empty file or when it cannot be written.
        /// </summary>
        public UploadMediaResult UploadMedia(UploadMediaRequest _Request, long UserId)
        {
            UploadMediaResult _Result = new UploadMediaResult { Result = false };
            if (_Request == null)
            {
                return _Result;
            }
            _Result.TypeOfMedia = _Request.TypeOfMedia;

            if (StoreFile(_Request, UserId))
            {
                _Result.Result = true;
                _Result.MediaURL = _Request.MediaURL;
                _Result.MediaURL_T = _Request.MediaURL_T;
                _Result.MediaURL_S = _Request.MediaURL_S;
            }
            return _Result;
        }

        /// <summary>
        /// Replaces the single media item of a module (e.g. a profile picture). A request that
        /// carries file contents is stored first; one without keeps the URLs it was given.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UpdateSingleMediaType(UploadMediaRequest _Request, long UserId)
        {
            if (HasFile(_Request) && !StoreFile(_Request, UserId))
            {
                return UploadFailure();
            }
            DeleteMediaRequest _OldMedia;
            return _MediaDAL.UpdateSingleMediaType(_Request, UserId, out _OldMedia);
        }

        /// <summary>
        /// Adds one item to a module's gallery, storing its file first when it carries one.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UpdateMultipleMediaType(UploadMediaRequest _Request, long UserId, string IPAddress)
        {
            if (HasFile(_Request) && !StoreFile(_Request, UserId))
            {
                return UploadFailure();
            }
            return _MediaDAL.UpdateMultipleMediaType(_Request, UserId, IPAddress);
        }

        /// <summary>
        /// Deletes the media item whose id is _Request.ModuleId.
        /// </summary>
        public CommonServiceResponse<bool> DeleteMediaDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _MediaDAL.DeleteMediaDetail(_Request == null ? String.Empty : _Request.ModuleId.ToString(), UserId);
        }

        /// <summary>
        /// Deletes the media items whose ids are the ModuleIds, sent as one comma-separated list.
        /// </summary>
        public CommonServiceResponse<bool> DeleteMediaDetail(List<ModuleIdRequestModel> _Request, long UserId)
        {
            string _MediaIds = _Request == null ? String.Empty : String.Join(",", _Request.Where(m => m != null).Select(m => m.ModuleId.ToString()));
            return _MediaDAL.DeleteMediaDetail(_MediaIds, UserId);
        }

        private static bool HasFile(UploadMediaRequest _Request)
        {
            return _Request != null && _Request.FileContents != null && _Request.FileContents.Length > 0;
        }

        /// <summary>
        /// Writes the request's file under the media folder and sets MediaURL, MediaURL_T and
        /// MediaURL_S to its relative path. False when there is no file or it cannot be written.
        /// </summary>
        private static bool StoreFile(UploadMediaRequest _Request, long UserId)
        {
            if (!HasFile(_Request))
            {
                return false;
            }
            try
            {
                string _MediaFolder = ConfigurationManager.AppSettings["MediaFolder"];
                if (String.IsNullOrEmpty(_MediaFolder))
                {
                    logger.Error("The MediaFolder setting is missing.");
                    return false;
                }

                string _Folder = _Request.Module.ToString() + "/" + UserId.ToString();
                string _RelativePath = _Folder + "/" + Guid.NewGuid().ToString("N") + SafeExtension(_Request.FileName);

                Directory.CreateDirectory(Path.Combine(_MediaFolder, _Folder));
                File.WriteAllBytes(Path.Combine(_MediaFolder, _RelativePath), _Request.FileContents);

                _Request.MediaURL = _RelativePath;
                _Request.MediaURL_T = _RelativePath;
                _Request.MediaURL_S = _RelativePath;
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The extension of the client's file name (lower case), or none when it is missing or not
        /// plain letters and digits, so a file name can never steer the stored path.
        /// </summary>
        private static string SafeExtension(string FileName)
        {
            if (String.IsNullOrEmpty(FileName))
            {
                return String.Empty;
            }
            int _Dot = FileName.LastIndexOf('.');
            if (_Dot < 0 || _Dot == FileName.Length - 1)
            {
                return String.Empty;
            }
            string _Extension = FileName.Substring(_Dot + 1);
            if (_Extension.Length > 10 || !_Extension.All(char.IsLetterOrDigit))
            {
                return String.Empty;
            }
            return "." + _Extension.ToLowerInvariant();
        }

        private static CommonServiceResponse<MediaViewModel> UploadFailure()
        {
            return new CommonServiceResponse<MediaViewModel>
            {
                Result = 0,
                Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in uploading the media." }
            };
        }
    }
}
