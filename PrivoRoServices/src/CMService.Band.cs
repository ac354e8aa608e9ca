/*
 * Exposes band, band-media and track-list operations of the service, and most of them follow one
 * pattern. The caller's authentication token is checked through
 * _UserBL.IsAuthenticationTokenValid, and when its Result is positive the request payload and the
 * returned Result_value go to a business-layer object (_BandBL, _MediaBL or _SocialMediaBL), whose
 * response is handed back unchanged. When the check fails, a fresh response with Result 0 carries
 * over the error code and text from the token check. The two upload methods instead take a raw
 * multipart stream, pull the token, band id and first file out of it, and build an
 * UploadMediaRequest for _MediaBL, while GetMyBandDetail stitches two band list calls into one
 * view model. The methods do not call one another; they share the business-layer fields and the
 * logger.
 */
using PrivoRo.BusinessLayer.Band;
using PrivoRo.BusinessLayer.CommonUtilities;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Band;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.UserDetail;
using HttpMultipartParser;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        /// <summary>
        /// Returns a page of band thumbnails for an authenticated caller, passing the paging and
        /// filter data in RequestParam through untouched. Like the methods below it, it pre-builds
        /// an empty response that is used only on the failure path, because the success path
        /// returns the business layer's own response object.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>
            GetBandThumbnailViewList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();

            // A positive Result marks a valid token, and Result_value then holds the caller's id,
            // which every business call in this class receives as its second argument.
            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // The test is strictly greater than zero, so a Result of 0 or any negative value is
            // treated as a failed check.
            if (currentUser.Result > 0)
            {

                return this._BandBL.GetBandThumbnailViewList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                // Error_value of the token check must be set whenever its Result is not positive,
                // since its fields are read here without a null check; the failure response
                // carries Result 0 and no Result_value.
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Same flow as GetBandThumbnailViewList but routed to the business layer's search
        /// operation, so any difference in matching lies there; the request shape and the failure
        /// response are identical.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>
            SearchBandThumbnailViewList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.SearchBandThumbnailViewList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
            
        }

        /// <summary>
        /// Loads one band's detail for the id in ModuleIdRequestModel and passes the caller's id
        /// along with it.
        /// </summary>
        public CommonServiceResponse<BandDetailViewModel>
            GetBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<BandDetailViewModel> response =
                new CommonServiceResponse<BandDetailViewModel>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.GetBandDetail(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns a page of a band's media items; the band id travels as the Filter of the paging
        /// request rather than at top level.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>
            GetBandImagesList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.GetBandImagesList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Unlike the read operations, this also passes the client address from GetClientAddress to
        /// the business layer, and it reports a long result rather than a bool.
        /// </summary>
        public CommonServiceResponse<long>
            AddBandToFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<long> response =
                new CommonServiceResponse<long>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.AddBandToFavoriteList(_Request.RequestParam, currentUser.Result_value, this.GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Delegates removal by the band id in ModuleIdRequestModel, but unlike the add operation
        /// passes no client address and returns a bool result.
        /// </summary>
        public CommonServiceResponse<bool>
            RemoveBandFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.RemoveBandFromFavoriteList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Builds one view from two business-layer lists, GetUserBandList and then
        /// GetUserBandMemberList, both fetched as page 1 with an empty filter; the incoming string
        /// payload itself is not used.
        /// </summary>
        public CommonServiceResponse<MyBandDetailViewModel>
            GetMyBandDetail(CommonServiceRequestWithToken<string> _Request)
        {
            CommonServiceResponse<MyBandDetailViewModel> response =
                new CommonServiceResponse<MyBandDetailViewModel>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                // An inner request is assembled only to carry fixed paging values; its token and
                // timestamp are copied over, but only RequestParam reaches the business layer.
                CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> request =
                            new CommonServiceRequestWithToken<CommonPagingFilterRequest<string>>();

                request.AuthenticationToken = _Request.AuthenticationToken;
                request.UserTimeStamp = _Request.UserTimeStamp;
                request.RequestParam = new CommonPagingFilterRequest<string>();
                // The page is fixed at the first one, so this view cannot page further;
                // GetUserBandList and GetUserBandMemberList serve later pages.
                request.RequestParam.PageIndex = 1;
                request.RequestParam.Filter = string.Empty;

                CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> _UserBand =
                    this._BandBL.GetUserBandList(request.RequestParam, currentUser.Result_value);

                // Only an exact Result of 1 counts as success here, unlike the token check's
                // greater-than-zero test. If the band list call fails, the response is returned as
                // constructed, with no Result_value and no Error_value, so the business layer's
                // error is not passed on.
                if (_UserBand.Result == 1)
                {
                    response.Result = 1;
                    response.Result_value = new MyBandDetailViewModel();
                    response.Result_value.UserBand = new CommonPagingResultContainer<List<BandDetailViewModel>>();
                    // PageIndex is fixed to 1 to match the request, while the totals come from the
                    // business result; for example TotalRecords 12 with RecordsPerPage 10 tells
                    // the client that a second page of entries exists.
                    response.Result_value.UserBand.PageIndex = 1;
                    response.Result_value.UserBand.TotalRecords = _UserBand.Result_value.TotalRecords;
                    response.Result_value.UserBand.RecordsPerPage = _UserBand.Result_value.RecordsPerPage;
                    response.Result_value.UserBand.SearchResult = new List<BandDetailViewModel>();
                    response.Result_value.UserBand.SearchResult = _UserBand.Result_value.SearchResult;


                    // The member list is fetched only after the band list succeeded, and it reuses
                    // the same page-1, empty-filter request.
                    CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> _UserBandMember =
                        this._BandBL.GetUserBandMemberList(request.RequestParam, currentUser.Result_value);

                    // If the member call does not return 1, UserBandMember is left unset while
                    // Result stays 1, so clients must accept a view with only the band list filled
                    // in.
                    if (_UserBandMember.Result == 1)
                    {
                        response.Result_value.UserBandMember = new CommonPagingResultContainer<List<BandDetailViewModel>>();
                        response.Result_value.UserBandMember.PageIndex = 1;
                        response.Result_value.UserBandMember.TotalRecords = _UserBandMember.Result_value.TotalRecords;
                        response.Result_value.UserBandMember.RecordsPerPage = _UserBandMember.Result_value.RecordsPerPage;
                        response.Result_value.UserBandMember.SearchResult = new List<BandDetailViewModel>();
                        response.Result_value.UserBandMember.SearchResult = _UserBandMember.Result_value.SearchResult;
                    }
                }

                return response;
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Same business call that GetMyBandDetail makes first, but here with the client's own page
        /// index and filter.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>
            GetUserBandList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.GetUserBandList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Creates a band from the submitted detail model on behalf of the caller, also passing the
        /// client address; the long result comes straight from the business layer.
        /// </summary>
        public CommonServiceResponse<long>
            AddBandDetail(CommonServiceRequestWithToken<BandDetailViewModel> _Request)
        {
            CommonServiceResponse<long> response =
                new CommonServiceResponse<long>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.AddBandDetail(_Request.RequestParam, currentUser.Result_value, this.GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Replaces a band's profile picture from a multipart/form-data body. The token arrives as
        /// a form field rather than in a typed request, so the whole body is parsed before
        /// authentication happens, and every failure while parsing or converting ends in the catch
        /// with error code 101.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UpdateUserBandProfilePic(Stream _Request)
        {
            CommonServiceResponse<MediaViewModel> response =
                new CommonServiceResponse<MediaViewModel>();
            try
            {
                // The numbered log lines mark progress through parsing; the last number logged
                // before an error shows which step threw.
                logger.Info("1");
                // MultipartFormDataParser reads the multipart body from the stream; a body that is
                // not valid multipart fails here and lands in the catch.
                var parser = new MultipartFormDataParser(_Request);
                logger.Info("2");
                String _AuthenticationToken = parser.GetParameterValue("authenticationtoken");
                // Only whether the token is present is logged, never its value.
                logger.Info("AuthenticationToken: " + (String.IsNullOrEmpty(_AuthenticationToken) ? "missing" : "provided"));
                logger.Info("3");
                String _BandId = parser.GetParameterValue("bandid");
                logger.Info("BandId: " + _BandId);

                // Takes the first uploaded file and ignores any others; with no file part,
                // Enumerable.First throws InvalidOperationException, which the catch turns into
                // error 101.
                var file = parser.Files.First();

                logger.Info("4");
                String fileName = file.FileName;
                logger.Info("5");

                String contentType = file.ContentType;
                logger.Info("6");
                Stream data = file.Data;

                logger.Info("7");
                // The file's stream is turned into a byte array so the media layer receives the
                // contents as one block.
                Byte[] fileContent = this.ToByteArray(data);
                logger.Info("8");
                logger.Info("ContentType: " + contentType);
                // Calling ToString on a byte array yields its type name, so this line records
                // whether content exists, not the bytes themselves.
                logger.Info("File Content: " + (fileContent == null ? null : fileContent.ToString()));
                logger.Info("File Name: " + fileName);

                // Authentication runs only now, after the file has been read, so an invalid token
                // is reported with the token check's own error rather than 101.
                CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);

                if (currentUser.Result > 0)
                {
                    UploadMediaRequest _MediaRequest = new UploadMediaRequest();
                    _MediaRequest.FileName = fileName;
                    _MediaRequest.FileContents = fileContent;
                    // Module BAND with GalleryType PROFILE and a fixed IMAGE type set this upload
                    // apart from AddBandImage, which uses GALLERY and a client-chosen media type.
                    _MediaRequest.Module = CMModules.BAND;
                    _MediaRequest.GalleryType = GalleryType.PROFILE;
                    // Convert.ToInt64 turns a missing (null) bandid into 0 and throws
                    // FormatException on non-numeric text, which the catch reports as 101; for
                    // example bandid "42" gives ModuleId 42.
                    _MediaRequest.ModuleId = Convert.ToInt64(_BandId);
                    _MediaRequest.TypeOfMedia = MediaType.IMAGE;
                    _MediaRequest.ContentType = contentType;

                    // UpdateSingleMediaType gets no client address, unlike the gallery upload's
                    // call; its response replaces the local one and is returned after the try
                    // block.
                    response = this._MediaBL.UpdateSingleMediaType(_MediaRequest, currentUser.Result_value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = currentUser.Error_value.ErrorCode,
                        ErrorText = currentUser.Error_value.ErrorText
                    };
                    // This return sits inside the try, so only the success and exception paths
                    // reach the final return below.
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing, file access, id conversion or the media
                // layer, is logged with its details and reported to the client only as code 101
                // with a generic message.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading media."
                };
            }
            return response;
        }

        /// <summary>
        /// Updates an existing band from the submitted model; unlike AddBandDetail it passes no
        /// client address and returns a bool.
        /// </summary>
        public CommonServiceResponse<bool>
            UpdateBandDetail(CommonServiceRequestWithToken<BandDetailViewModel> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.UpdateBandDetail(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Deletes the band named by ModuleId for the caller, delegating to the band business
        /// layer.
        /// </summary>
        public CommonServiceResponse<bool>
            DeleteBandDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.DeleteBandDetail(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Sets the publish state of the band given by ModuleId according to the Publish flag in
        /// the request.
        /// </summary>
        public CommonServiceResponse<bool>
            MakeBandPublishUnPublish(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                // Both request values are logged before the call, so the log shows what the client
                // asked for even if the business layer then throws.
                logger.Info(_Request.RequestParam.Publish);
                logger.Info(_Request.RequestParam.ModuleId);
                return this._BandBL.MakeBandPublishUnPublish(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Same request and response shapes as GetBandImagesList but backed by the business layer's
        /// GetUserBandImagesList.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>
            GetUserBandImagesList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.GetUserBandImagesList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Adds one media item to a band's gallery from a multipart body. It follows
        /// UpdateUserBandProfilePic step by step, but also reads a mediatype field to pick the
        /// media type and sends the request to the multiple-media operation together with the
        /// client address.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> AddBandImage(Stream _Request)
        {
            logger.Info("Mobile Service AddBandImage function called.");
            // Logs the stream object itself before any parsing, so the call is recorded even when
            // the body later fails to parse.
            logger.Info("Image Content: " + (_Request == null ? null : _Request.ToString()));
            CommonServiceResponse<MediaViewModel> response =
                new CommonServiceResponse<MediaViewModel>();
            try
            {
                logger.Info("1");
                var parser = new MultipartFormDataParser(_Request);
                logger.Info("2");
                String _AuthenticationToken = parser.GetParameterValue("authenticationtoken");
                logger.Info("AuthenticationToken: " + (String.IsNullOrEmpty(_AuthenticationToken) ? "missing" : "provided"));
                logger.Info("3");
                String _BandId = parser.GetParameterValue("bandid");
                logger.Info("BandId: " + _BandId);
                // mediatype is read before authentication like the other fields and is interpreted
                // in the switch below.
                String _MediaType = parser.GetParameterValue("mediatype");

                // Only the first file part is used; a body with none throws in First and is
                // reported as error 101.
                var file = parser.Files.First();
                logger.Info("4");
                String fileName = file.FileName;
                logger.Info("5");

                String contentType = file.ContentType;
                logger.Info("6");
                Stream data = file.Data;

                logger.Info("7");
                Byte[] fileContent = this.ToByteArray(data);
                logger.Info("8");
                logger.Info("ContentType: " + contentType);
                logger.Info("File Content: " + (fileContent == null ? null : fileContent.ToString()));
                logger.Info("File Name: " + fileName);

                CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);

                if (currentUser.Result > 0)
                {
                    UploadMediaRequest _MediaRequest = new UploadMediaRequest();
                    _MediaRequest.FileName = fileName;
                    _MediaRequest.FileContents = fileContent;
                    _MediaRequest.Module = CMModules.BAND;
                    // GALLERY places the item among the band's gallery media, while the profile
                    // picture upload uses PROFILE.
                    _MediaRequest.GalleryType = GalleryType.GALLERY;
                    _MediaRequest.ModuleId = Convert.ToInt64(_BandId);
                    // Maps the mediatype field so that "1" is IMAGE, "2" AUDIO and "3" VIDEO. Any
                    // other value, including a missing field, matches no case, so TypeOfMedia
                    // keeps whatever default UploadMediaRequest gives it.
                    switch (_MediaType)
                    {
                        case "1":
                            _MediaRequest.TypeOfMedia = MediaType.IMAGE;
                            break;

                        case "2":
                            _MediaRequest.TypeOfMedia = MediaType.AUDIO;
                            break;

                        case "3":
                            _MediaRequest.TypeOfMedia = MediaType.VIDEO;
                            break;
                    }
                    _MediaRequest.ContentType = contentType;

                    // UpdateMultipleMediaType also receives the client address; its response
                    // becomes the method's result after the try block.
                    response = this._MediaBL.UpdateMultipleMediaType(_MediaRequest, currentUser.Result_value, this.GetClientAddress());
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = currentUser.Error_value.ErrorCode,
                        ErrorText = currentUser.Error_value.ErrorText
                    };
                    return response;
                }
            }
            catch (Exception ex)
            {
                // As in the profile upload, every exception is logged and surfaced only as code
                // 101.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in uploading media."
                };
            }
            return response;
        }

        /// <summary>
        /// Deletes a band media item through the media business layer's DeleteMediaDetail rather
        /// than the band layer, with the id taken from ModuleIdRequestModel.
        /// </summary>
        public CommonServiceResponse<bool>
            DeleteBandImage(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._MediaBL.DeleteMediaDetail(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Same business call that GetMyBandDetail makes second, here with the client's own paging
        /// and filter values.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>
            GetUserBandMemberList(CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.GetUserBandMemberList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Delegates removal from a band's member list to the band business layer, keyed by the id
        /// in ModuleIdRequestModel.
        /// </summary>
        public CommonServiceResponse<bool>
            RemoveFromBandMemberList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._BandBL.RemoveFromBandMemberList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        public CommonServiceResponse<bool>
            AddSocialMediaIntegrationDetail(CommonServiceRequestWithToken<SocialMediaIntegrationViewModel> _Request)
        {
            return new CommonServiceResponse<bool>();
        }

        /// <summary>
        /// Hands the whole list of SoundCloud track models to the social media business layer in
        /// one call; no per-item work happens here.
        /// </summary>
        public CommonServiceResponse<bool>
            AddSounCloudTrackList(CommonServiceRequestWithToken<List<SoundCloudTrackViewModel>> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._SocialMediaBL.AddSounCloudTrackList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Update counterpart of the SoundCloud add operation; unlike the add, it also passes the
        /// client address.
        /// </summary>
        public CommonServiceResponse<bool>
            UpdateSoundCloudTrackList(CommonServiceRequestWithToken<List<UpdateSoundCloudTrackViewModel>> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._SocialMediaBL.UpdateSoundCloudTrackList(_Request.RequestParam, currentUser.Result_value, this.GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// Returns a page of tracks for the module id carried in the paging filter, fetched from
        /// the social media business layer.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>>
            GetModuleSoundCloudTrackList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> response =
                new CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._SocialMediaBL.GetModuleSoundCloudTrackList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// YouTube counterpart of AddSounCloudTrackList, with the same single-call flow and no
        /// client address.
        /// </summary>
        public CommonServiceResponse<bool>
            AddYouTubeVideoList(CommonServiceRequestWithToken<List<YouTubeVideoViewModel>> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._SocialMediaBL.AddYouTubeVideoList(_Request.RequestParam, currentUser.Result_value);
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }

        /// <summary>
        /// YouTube counterpart of UpdateSoundCloudTrackList, again passing the client address along
        /// with the list.
        /// </summary>
        public CommonServiceResponse<bool>
            UpdateYouTubeVideoList(CommonServiceRequestWithToken<List<UpdateYouTubeVideoViewModel>> _Request)
        {
            CommonServiceResponse<bool> response =
                new CommonServiceResponse<bool>();

            CommonServiceResponse<long> currentUser = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            if (currentUser.Result > 0)
            {
                return this._SocialMediaBL.UpdateYouTubeVideoList(_Request.RequestParam, currentUser.Result_value, this.GetClientAddress());
            }
            else
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = currentUser.Error_value.ErrorCode,
                    ErrorText = currentUser.Error_value.ErrorText
                };
                return response;
            }
        }
    }
}
