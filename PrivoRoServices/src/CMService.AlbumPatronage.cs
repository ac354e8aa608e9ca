/*
 * Exposes album, NFC-writer and patronage endpoints that mostly check the caller's authentication
 * token with _UserBL.IsAuthenticationTokenValid and then hand the request to a business-layer
 * object (_RecordBL, _QRCodeAlbumBL, _PatronageBL or _MediaBL). When the token check returns a
 * Result of 0 or less, the method builds a response of its own type with Result 0 and copies the
 * token result's error code and text into it. GetAlbumDetail and GetAlbumDetailByHashKey skip the
 * token check entirely, and the three NFC methods compare the token to a configuration setting
 * instead. CreateArtistProfile and ArtistProfileMediaUpdate read a raw multipart stream, upload
 * any image through _MediaBL first, and only then pass the resulting URLs to _PatronageBL, so the
 * upload has to succeed before the profile is written.
 */
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Patronage;
using PrivoRo.Models.QRCode;
using PrivoRo.Models.Record;
using HttpMultipartParser;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.IO;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        public CommonServiceResponse<MyMusicYouTubeViewModel> GetSharedVideoDetail(CommonServiceRequestWithToken<ShareMediaRequestViewModel> _Request)
        {
            // The log entry reads GetSharedAudioDetail, so search the log for that text to find
            // calls to this method.
            logger.Info("GetSharedAudioDetail");
            CommonServiceResponse<MyMusicYouTubeViewModel> ServiceResponse = new CommonServiceResponse<MyMusicYouTubeViewModel>();

            //check if requested token exist and is not expired
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            // A Result above zero means the token is accepted. Result_value from the token check
            // is passed on to the business layer together with the request parameter.
            if (TokenResult.Result > 0)
            {
                //call business layer method to fetch the data from the server.
                return _RecordBL.GetSharedVideoDetail(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                // TokenResult has a different response type from this method, so its error code
                // and text are copied into a new CommonCustomError and Result is set to 0.
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }

        }
        /// <summary>
        /// Only the token is used. _Request.RequestParam is never read, and the producer detail is
        /// looked up from the token result's Result_value alone.
        /// </summary>
        public CommonServiceResponse<ListServiceProducerViewModel> GetProducerProfileDetail_RedeemBeat(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("GetProducerProfileDetail_RedeemBeat");
            CommonServiceResponse<ListServiceProducerViewModel> ServiceResponse = new CommonServiceResponse<ListServiceProducerViewModel>();

            //check if requested token exist and is not expired
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                //call business layer method to fetch the data from the server.
                return _RecordBL.GetListServiceProducerDetail(TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }

        }
        public CommonServiceResponse<TestimonialViewModel> GetTestimonialDetail_Notification(CommonServiceRequestWithToken<TestimonialRequestViewModel> _Request)
        {
            logger.Info("GetTestimonialDetail_Notification");
            CommonServiceResponse<TestimonialViewModel> ServiceResponse = new CommonServiceResponse<TestimonialViewModel>();

            //check if requested token exist and is not expired
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                //call business layer method to fetch the data from the server.
                return _RecordBL.GetTestimonialDetail_Notification(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }

        }

        /// <summary>
        /// No token check is done here, so any caller that supplies an AlbumId gets the album
        /// detail. A null _Request throws a NullReferenceException before the business layer is
        /// called.
        /// </summary>
        public CommonServiceResponse<AlbumViewModel> GetAlbumDetail(AlbumRequestViewModel _Request)
        {
            return _QRCodeAlbumBL.GetAlbumDetail(_Request.AlbumId);
        }

        /// <summary>
        /// Also has no token check. This method looks the album up by its HashKey instead of by
        /// AlbumId.
        /// </summary>
        public CommonServiceResponse<AlbumViewModel> GetAlbumDetailByHashKey(AlbumRequestViewModel _Request)
        {
            return _QRCodeAlbumBL.GetAlbumDetail_HashKey(_Request.HashKey);
        }

        /// <summary>
        /// Unlike the earlier methods, this one writes no log entry. Otherwise it follows the same
        /// token-then-forward pattern.
        /// </summary>
        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList(CommonServiceRequestWithToken<string> _Request)
        {
            CommonServiceResponse<List<AlbumViewModel>> ServiceResponse = new CommonServiceResponse<List<AlbumViewModel>>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // The album list is chosen by the token result's Result_value alone, because the
                // string RequestParam is not read.
                return _QRCodeAlbumBL.GetAlbumList(TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }
        }

        /// <summary>
        /// Under the private-list name, this method returns _QRCodeAlbumBL.GetFavoriteAlbumList for
        /// the token's Result_value.
        /// </summary>
        public CommonServiceResponse<List<AlbumViewModel>> GetPrivateAlbumList(CommonServiceRequestWithToken<string> _Request)
        {
            CommonServiceResponse<List<AlbumViewModel>> ServiceResponse = new CommonServiceResponse<List<AlbumViewModel>>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                return _QRCodeAlbumBL.GetFavoriteAlbumList(TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }
        }

        public CommonServiceResponse<AlbumViewModel> AddAlbumToFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<AlbumViewModel> ServiceResponse = new CommonServiceResponse<AlbumViewModel>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // Along with the module id and the token result, the caller's address from
                // GetClientAddress is passed so the business layer receives it with the favorite
                // change.
                return _QRCodeAlbumBL.AddAlbumToFavoriteList(_Request.RequestParam, TokenResult.Result_value, GetClientAddress());
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }
        }

        public CommonServiceResponse<bool> RemoveAlbumFromFavoriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            CommonServiceResponse<bool> ServiceResponse = new CommonServiceResponse<bool>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // Removal gets the same three arguments as AddAlbumToFavoriteList, including the
                // client address.
                return _QRCodeAlbumBL.RemoveAlbumFromFavoriteList(_Request.RequestParam, TokenResult.Result_value, GetClientAddress());
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError { ErrorCode = TokenResult.Error_value.ErrorCode, ErrorText = TokenResult.Error_value.ErrorText };
                return ServiceResponse;
            }
        }

        /// <summary>
        /// True when the token is the NFC writer's, the "NFCWriterToken" setting; never when that
        /// setting is missing.
        /// </summary>
        private static bool IsNFCWriterToken(string _Token)
        {
            string _WriterToken = ConfigurationManager.AppSettings["NFCWriterToken"];
            // An empty setting is treated the same as a missing one, so an empty token can never
            // match. For example, with the setting absent, _WriterToken is null and the method
            // returns false for every token. The == comparison on strings is ordinal and
            // case-sensitive.
            return !String.IsNullOrEmpty(_WriterToken) && _Token == _WriterToken;
        }

        public CommonServiceResponse<long> SaveSongCardUID(CommonServiceRequestWithToken<NFCCardVeiwModel> _Request)
        {
            // These NFC writer endpoints compare the token to the NFCWriterToken setting instead
            // of validating it through _UserBL. A mismatch returns a freshly constructed response
            // with no Error_value set, so clients get no error code or text.
            if (IsNFCWriterToken(_Request.AuthenticationToken))
            {
                // Only NFCUID is read from RequestParam. A null RequestParam throws a
                // NullReferenceException once the token has matched.
                return _QRCodeAlbumBL.SaveSongCardUID(_Request.RequestParam.NFCUID);
            }
            else
            {
                return new CommonServiceResponse<long>();
            }
        }

        /// <summary>
        /// The NFCCardVeiwModel parameter is not read. Only its AuthenticationToken decides whether
        /// the album list is returned.
        /// </summary>
        public CommonServiceResponse<List<AlbumViewModel>> GetAlbumList_ToWriteNFC(CommonServiceRequestWithToken<NFCCardVeiwModel> _Request)
        {
            if (IsNFCWriterToken(_Request.AuthenticationToken))
            {
                return _QRCodeAlbumBL.GetAlbumList_ToWriteNFC();
            }
            else
            {
                return new CommonServiceResponse<List<AlbumViewModel>>();
            }
        }

        public CommonServiceResponse<long> SaveNFCAlbumLinkDetail(CommonServiceRequestWithToken<NFCAlbumLinkViewModel> _Request)
        {
            if (IsNFCWriterToken(_Request.AuthenticationToken))
            {
                // The whole NFCAlbumLinkViewModel is passed to the business layer unchanged.
                return _QRCodeAlbumBL.SaveNFCAlbumLinkDetail(_Request.RequestParam);
            }
            else
            {
                return new CommonServiceResponse<long>();
            }
        }

        #region Patronage Methods

        /// <summary>
        /// The patronage methods build their error response with an object initializer, but they
        /// behave the same as the field-by-field form above.
        /// </summary>
        public CommonServiceResponse<List<ArtistProfileViewModel>> PatronageMyBandList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: PatronageMyBandList");

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // The ModuleIdRequestModel goes to _PatronageBL as it arrives, and this method
                // does not check it.
                return _PatronageBL.PatronageMyBandList(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                return new CommonServiceResponse<List<ArtistProfileViewModel>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = TokenResult.Error_value.ErrorCode,
                        ErrorText = TokenResult.Error_value.ErrorText
                    }
                };
            }
        }

        public CommonServiceResponse<bool> PublishUnPublishPatronageBand(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("CMService: PublishUnPublishPatronageBand");

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // The publish or unpublish request is passed through unchanged, and the business
                // layer's bool response is returned as it is.
                return _PatronageBL.PublishUnPublishPatronageBand(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                return new CommonServiceResponse<bool>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = TokenResult.Error_value.ErrorCode,
                        ErrorText = TokenResult.Error_value.ErrorText
                    }
                };
            }
        }

        public CommonServiceResponse<int> DeletePatronageBandProfile(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("CMService: DeletePatronageBandProfile");

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // DeletePatronageBandProfile takes the same MakePublishUnPublishRequest type as
                // publishing. It returns an int response built by the business layer.
                return _PatronageBL.DeletePatronageBandProfile(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                return new CommonServiceResponse<int>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = TokenResult.Error_value.ErrorCode,
                        ErrorText = TokenResult.Error_value.ErrorText
                    }
                };
            }
        }

        /// <summary>
        /// Reads the request as raw multipart form data rather than a token-wrapped model. The
        /// form's text fields and optional first file are parsed before the token is checked, so a
        /// malformed body fails even with a bad token. An exception anywhere in the method,
        /// including in the business-layer calls, is turned into error 101.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> CreateArtistProfile(Stream _Request)
        {
            logger.Info("CMService: CreateArtistProfile");

            CommonServiceResponse<ArtistProfileViewModel> ServiceResponse = new CommonServiceResponse<ArtistProfileViewModel>();
            try
            {
                // The numbered log lines mark progress, so the last number in the log shows how
                // far the method got before an exception.
                logger.Info("1");
                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);

                logger.Info("parameter start");
                foreach (var parameter in parser.Parameters)
                {
                    // Every form parameter is logged verbatim except AuthenticationToken, whose
                    // value is replaced by *** so the token does not appear in the log.
                    logger.Info("parameter: " + parameter.Name + " : " + (parameter.Name == "AuthenticationToken" ? "***" : parameter.Data));
                }
                logger.Info("parameter end");

                logger.Info("2");

                var AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");

                var Title = parser.GetParameterValue("Title");
                logger.Info("3.1");

                var MyStatus = parser.GetParameterValue("MyStatus");
                logger.Info("4");

                var Header = parser.GetParameterValue("Header");
                logger.Info("5");

                var Details = parser.GetParameterValue("Details");
                logger.Info("6");

                var EnableMessage = parser.GetParameterValue("EnableMessage");
                logger.Info("7");

                var EnableDonation = parser.GetParameterValue("EnableDonation");
                logger.Info("8");

                var ArtistProfileId = parser.GetParameterValue("ArtistProfileId");
                logger.Info("9");

                var UseProfilePic = parser.GetParameterValue("UseProfilePic");
                logger.Info("10");

                var IsProfilePicChanged = parser.GetParameterValue("IsProfilePicChanged");
                logger.Info("11");

                var Skills = parser.GetParameterValue("Skills");

                string FileName = string.Empty;
                string ContentType = string.Empty;
                byte[] FileContents = null;

                // Convert.ToInt32 turns a null string into 0, so a null UseProfilePic selects the
                // custom-image branch. A non-numeric value throws FormatException and ends up in
                // the catch as error 101.
                if (Convert.ToInt32(UseProfilePic) == 0) //0:FALSE [USE CUSTOM IMAGE]
                {
                    // Only the first uploaded file is considered. A zero-length file is ignored,
                    // which leaves FileContents null, so no image is uploaded later.
                    if (parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                    {
                        var myFile = parser.Files.First();
                        logger.Info("13");

                        FileName = myFile.FileName;
                        logger.Info("14");

                        ContentType = myFile.ContentType;
                        logger.Info("15");

                        Stream Data = myFile.Data;
                        logger.Info("16");

                        // The file data is read into bytes here, before the token is validated, so
                        // it can be placed in UploadMediaRequest.FileContents later.
                        FileContents = ToByteArray(Data);
                        logger.Info("17");
                    }
                }

                // The token comes from the form field instead of a request wrapper. It is checked
                // only after all form fields and the file have been read.
                var TokenResult = _UserBL.IsAuthenticationTokenValid(AuthenticationToken);
                if (TokenResult.Result > 0)
                {

                    CreateArtistProfileViewModel RequestModel = new CreateArtistProfileViewModel();
                    // A null ArtistProfileId converts to 0. A non-numeric one throws
                    // FormatException, which the catch reports as error 101.
                    RequestModel.ArtistProfileId = Convert.ToInt64(ArtistProfileId);
                    RequestModel.Title = Convert.ToString(Title);
                    RequestModel.MyStatus = Convert.ToString(MyStatus);
                    RequestModel.ProfileHeader = Convert.ToString(Header);
                    RequestModel.ProfileDetail = Convert.ToString(Details);
                    // EnableMessage and EnableDonation are stored as plain integers, so any
                    // numeric value is accepted here and left for the validator to judge.
                    RequestModel.EnableMessage = Convert.ToInt32(EnableMessage);
                    RequestModel.EnableDonation = Convert.ToInt32(EnableDonation);
                    // Only a value of exactly 1 counts as changed. For example, "1" gives
                    // IsYesNo.Yes, while "0", "2" or a null value all give IsYesNo.No.
                    RequestModel.IsPicChanged = (Convert.ToInt32(IsProfilePicChanged) == 1 ? IsYesNo.Yes : IsYesNo.No);
                    // Skills is passed on as the raw form string, without parsing.
                    RequestModel.Skills = Skills;
                    // The client address is set before validation, so the validator and
                    // CreateUpdateArtistProfile both see it.
                    RequestModel.IPAddress = GetClientAddress();

                    // Validation returns a message, and only an exactly empty string is treated as
                    // valid.
                    var ValidateRequestResult = _PatronageBL.ValidateCreateUpdateArtistProfileRequest(RequestModel);

                    // On a validation failure, error 102 carries the validator's message.
                    // Execution then falls through to the final return, so no image is uploaded
                    // and no profile is written.
                    if (ValidateRequestResult != string.Empty)
                    {
                        ServiceResponse.Result = 0;
                        ServiceResponse.Error_value = new CommonCustomError
                        {
                            ErrorCode = 102,
                            ErrorText = ValidateRequestResult
                        };
                    }
                    else
                    {
                        // UseProfilePic is checked again, and the upload happens only after
                        // validation passes, so a rejected request never stores media.
                        if (Convert.ToInt32(UseProfilePic) == 0) //0:FALSE [USE CUSTOM IMAGE]
                        {
                            RequestModel.UseProfilePic = IsYesNo.No;

                            // When a custom image is chosen but no usable file was sent, the
                            // profile is still saved with UseProfilePic No and with ProfilePicURL
                            // and ProfilePicURL_T left unset.
                            if (FileContents != null)
                            {


                                UploadMediaRequest MediaRequest = new UploadMediaRequest();
                                MediaRequest.FileName = FileName;
                                MediaRequest.FileContents = FileContents;
                                MediaRequest.Module = Models.Common.CMModules.PATRONAGE;
                                MediaRequest.GalleryType = Models.Common.GalleryType.PHOTO;
                                MediaRequest.TypeOfMedia = Models.Common.MediaType.IMAGE;
                                MediaRequest.ContentType = ContentType;

                                //first save the media.
                                UploadMediaResult MediaResult = _MediaBL.UploadMedia(MediaRequest, TokenResult.Result_value);
                                // If the upload fails, the method returns error 101 before
                                // CreateUpdateArtistProfile is called, so no profile change is
                                // made.
                                if (MediaResult.Result)
                                {
                                    // Both the full URL and the MediaURL_T URL from the upload are
                                    // copied onto the request that is later saved.
                                    RequestModel.ProfilePicURL = MediaResult.MediaURL;
                                    RequestModel.ProfilePicURL_T = MediaResult.MediaURL_T;
                                }
                                else
                                {
                                    ServiceResponse.Result = 0;
                                    ServiceResponse.Error_value = new CommonCustomError
                                    {
                                        ErrorCode = 101,
                                        ErrorText = "Error in creating the artist profile."
                                    };
                                    return ServiceResponse;
                                }
                            }

                        }
                        else
                        {
                            // Any nonzero UseProfilePic, such as "1" or "5", selects IsYesNo.Yes.
                            // Any file that was read earlier is then ignored.
                            RequestModel.UseProfilePic = IsYesNo.Yes;
                        }

                        // The whole response is replaced by the business layer's result, which
                        // supplies both success data and errors.
                        ServiceResponse = _PatronageBL.CreateUpdateArtistProfile(RequestModel, TokenResult.Result_value);
                    }
                }
                else
                {
                    //token is not valid, return the error
                    ServiceResponse.Result = 0;
                    ServiceResponse.Error_value = new CommonCustomError
                    {
                        ErrorCode = TokenResult.Error_value.ErrorCode,
                        ErrorText = TokenResult.Error_value.ErrorText
                    };
                    return ServiceResponse;
                }
            }
            catch (Exception Ex)
            {
                // The exception is logged in full, but the client receives only the generic error
                // 101 message.
                logger.Error(Ex);
                //update the service response
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in creating the artist profile."
                };
            }

            return ServiceResponse;
        }

        /// <summary>
        /// A token-checked pass-through. The feature settings model goes to _PatronageBL unchanged.
        /// </summary>
        public CommonServiceResponse<bool> ArtistProfileFeaturesSettings(CommonServiceRequestWithToken<ArtistProfileFeatureSettings> _Request)
        {
            logger.Info("CMService: ArtistProfileFeaturesSettings");

            CommonServiceResponse<bool> ServiceResposne = new CommonServiceResponse<bool>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                return _PatronageBL.ArtistProfileFeaturesSettings(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResposne.Result = 0;
                ServiceResposne.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
                return ServiceResposne;
            }

        }

        /// <summary>
        /// Replaces one media item on an existing artist profile, using a multipart form with
        /// ArtistProfileId, Type and MediaType fields plus a required file. After a successful
        /// upload and update, it returns the refreshed profile rather than a bool.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> ArtistProfileMediaUpdate(Stream _Request)
        {
            logger.Info("CMService: ArtistProfileMediaUpdate");

            CommonServiceResponse<ArtistProfileViewModel> ServiceResponse = new CommonServiceResponse<ArtistProfileViewModel>();
            try
            {
                logger.Info("1");
                MultipartFormDataParser parser = new MultipartFormDataParser(_Request);

                logger.Info("parameter start");
                foreach (var parameter in parser.Parameters)
                {
                    // As in CreateArtistProfile, the token value is masked in the parameter log
                    // while the other fields are written as sent.
                    logger.Info("parameter: " + parameter.Name + " : " + (parameter.Name == "AuthenticationToken" ? "***" : parameter.Data));
                }
                logger.Info("parameter end");

                logger.Info("2");

                var AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");

                var ArtistProfileId = parser.GetParameterValue("ArtistProfileId");
                logger.Info("4");

                // The form field named "Type" is read into UpdateType and later converted to an
                // int for _PatronageBL.ArtistProfileMediaUpdate.
                var UpdateType = parser.GetParameterValue("Type");
                logger.Info("5");

                var MediaType = parser.GetParameterValue("MediaType");

                string FileName = string.Empty;
                string ContentType = string.Empty;
                byte[] FileContents = null;

                // The first file is read whatever MediaType says. An empty file leaves
                // FileContents null, which leads to the "Invalid form data" error below.
                if (parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    var myFile = parser.Files.First();
                    logger.Info("13");

                    FileName = myFile.FileName;
                    logger.Info("14");

                    ContentType = myFile.ContentType;
                    logger.Info("15");

                    Stream Data = myFile.Data;
                    logger.Info("16");

                    FileContents = ToByteArray(Data);
                    logger.Info("17");
                }

                var TokenResult = _UserBL.IsAuthenticationTokenValid(AuthenticationToken);
                if (TokenResult.Result > 0)
                {

                    // A missing or zero ArtistProfileId is rejected with error 102 before any
                    // upload, since Convert.ToInt64 turns null into 0.
                    if (Convert.ToInt64(ArtistProfileId)==0)
                    {
                        ServiceResponse.Result = 0;
                        ServiceResponse.Error_value = new CommonCustomError
                        {
                            ErrorCode = 102,
                            ErrorText = "Error in updating media."
                        };
                    }

                    else if (FileContents != null)
                    {
                        // From this point, the profile id is nonzero and a file with content is
                        // present, so the media is uploaded.
                        logger.Info("18");
                        UploadMediaRequest MediaRequest = new UploadMediaRequest();
                        MediaRequest.FileName = FileName;
                        MediaRequest.FileContents = FileContents;
                        MediaRequest.Module = Models.Common.CMModules.PATRONAGE;
                        MediaRequest.GalleryType = Models.Common.GalleryType.PHOTO;
                        logger.Info("19");
                        // MediaType "1" uploads as an image and "2" as a video. Any other value
                        // leaves TypeOfMedia at whatever default UploadMediaRequest gives it.
                        if (MediaType == "1")
                        {
                            logger.Info("20");
                            MediaRequest.TypeOfMedia = Models.Common.MediaType.IMAGE;
                        }
                        else if (MediaType == "2")
                        {
                            logger.Info("21");
                            MediaRequest.TypeOfMedia = Models.Common.MediaType.VIDEO;
                        }
                        logger.Info("22");
                        MediaRequest.ContentType = ContentType;

                        //first save the media.
                        UploadMediaResult MediaResult = _MediaBL.UploadMedia(MediaRequest, TokenResult.Result_value);
                        if (MediaResult.Result)
                        {
                            // The full upload result goes to the business layer together with the
                            // profile id and the update type. Only a Result of exactly 1 counts as
                            // success.
                            var UpdateMediaResult = _PatronageBL.ArtistProfileMediaUpdate(Convert.ToInt64(ArtistProfileId), Convert.ToInt32(UpdateType), MediaResult, TokenResult.Result_value);
                            if (UpdateMediaResult.Result == 1)
                            {
                                //success - get profile
                                ModuleIdRequestModel Request = new ModuleIdRequestModel();
                                Request.ModuleId = Convert.ToInt64(ArtistProfileId);
                                // The profile is re-read with SubModuleId set to 1, while the
                                // GetArtistProfileDetail endpoint below leaves SubModuleId at its
                                // default.
                                Request.SubModuleId = 1;

                                // The refreshed profile becomes the response, so the client gets
                                // the updated media in the same call.
                                ServiceResponse = _PatronageBL.GetArtistProfileDetail(Request, TokenResult.Result_value);

                            }
                            else
                            {
                                // When this branch runs, the media has already been uploaded, and
                                // this method does not remove it.
                                ServiceResponse.Result = 0;
                                ServiceResponse.Error_value = new CommonCustomError
                                {
                                    ErrorCode = 101,
                                    ErrorText = "Error in getting profile details."
                                };
                                return ServiceResponse;
                            }
                        }
                        else
                        {
                            // The upload failed, so the profile was not touched. The message
                            // mentions the banner whatever the update type was.
                            ServiceResponse.Result = 0;
                            ServiceResponse.Error_value = new CommonCustomError
                            {
                                ErrorCode = 101,
                                ErrorText = "Error in updating profile banner."
                            };
                            return ServiceResponse;
                        }

                    }
                    else
                    {
                        // A valid token and profile id but no usable file gives error 102.
                        ServiceResponse.Result = 0;
                        ServiceResponse.Error_value = new CommonCustomError
                        {
                            ErrorCode = 102,
                            ErrorText = "Invalid form data."
                        };
                    }
                }
                else
                {
                    //token is not valid, return the error
                    ServiceResponse.Result = 0;
                    ServiceResponse.Error_value = new CommonCustomError
                    {
                        ErrorCode = TokenResult.Error_value.ErrorCode,
                        ErrorText = TokenResult.Error_value.ErrorText
                    };
                    return ServiceResponse;
                }
            }
            catch (Exception Ex)
            {
                // Any exception, including a non-numeric ArtistProfileId or Type, is logged and
                // reported as error 101.
                logger.Error(Ex);
                //update the service response
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating profile banner."
                };
            }

            return ServiceResponse;

        }

        /// <summary>
        /// Wraps the bare long id into a ModuleIdRequestModel that has only ModuleId set, then
        /// reuses the same business call as GetArtistProfile.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> GetArtistProfileDetail(CommonServiceRequestWithToken<long> _Request)
        {
            logger.Info("CMService: GetArtistProfileDetail");

            CommonServiceResponse<ArtistProfileViewModel> ServiceResponse = new CommonServiceResponse<ArtistProfileViewModel>();

            //verify token first
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                ModuleIdRequestModel Request = new ModuleIdRequestModel();
                Request.ModuleId = _Request.RequestParam;

                return _PatronageBL.GetArtistProfileDetail(Request, TokenResult.Result_value);
            }
            else
            {
                // The error branch does not return here. It falls through to the shared return at
                // the end of the method.
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
            }

            return ServiceResponse;
        }

        /// <summary>
        /// Unlike GetArtistProfileDetail, this method passes the caller's own ModuleIdRequestModel,
        /// so any SubModuleId the client sends reaches the business layer.
        /// </summary>
        public CommonServiceResponse<ArtistProfileViewModel> GetArtistProfile(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("CMService: GetArtistProfile");
            CommonServiceResponse<ArtistProfileViewModel> ServiceResponse = new CommonServiceResponse<ArtistProfileViewModel>();

            //verify token first.
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                return _PatronageBL.GetArtistProfileDetail(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
            }

            return ServiceResponse;
        }

        /// <summary>
        /// The paging and filter request goes to _PatronageBL unchanged, and the paged container is
        /// returned as built there.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetFindArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: GetFindArtistList");
            CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>>();

            //verify token first
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                return _PatronageBL.GetFindArtistList(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
            }

            return ServiceResponse;

        }

        /// <summary>
        /// RequestParam itself must not be null, because only Filter is null-guarded before the
        /// Skills value is logged.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetMyArtistList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> _Request)
        {
            logger.Info("CMService: GetMyArtistList");
            CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> ServiceResponse = new CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>>();

            //verify token first
            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // A request without a Filter is logged as null here.
                logger.Info(_Request.RequestParam.Filter?.Skills);
                return _PatronageBL.GetMyArtistList(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
            }

            return ServiceResponse;
        }

        /// <summary>
        /// CreateEditDonationDetail saves one DonationPlanViewModel but returns a list response
        /// built by _PatronageBL.
        /// </summary>
        public CommonServiceResponse<List<DonationPlanViewModel>> CreateEditDonationDetail(CommonServiceRequestWithToken<DonationPlanViewModel> _Request)
        {
            logger.Info("CMService: CreateEditDonationDetail");
            CommonServiceResponse<List<DonationPlanViewModel>> ServiceResponse = new CommonServiceResponse<List<DonationPlanViewModel>>();

            var TokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (TokenResult.Result > 0)
            {
                // Creating and editing go through the same business call, and _PatronageBL decides
                // which of the two is done.
                return _PatronageBL.CreateEditDonationDetail(_Request.RequestParam, TokenResult.Result_value);
            }
            else
            {
                //token is not valid, return the error
                ServiceResponse.Result = 0;
                ServiceResponse.Error_value = new CommonCustomError
                {
                    ErrorCode = TokenResult.Error_value.ErrorCode,
                    ErrorText = TokenResult.Error_value.ErrorText
                };
                return ServiceResponse;
            }
        }
        #endregion

    }
}
