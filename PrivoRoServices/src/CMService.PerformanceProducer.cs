/*
 * Exposes service endpoints for performances, producers, producer services and testimonials on the
 * CMService class, using the class-level logger, _UserBL, _PlayBL, _RecordBL and _MediaBL objects.
 * Most methods receive a token-wrapped request, check the token with _UserBL and, when it is
 * accepted, hand the request parameter and the long from the check's Result_value to a _PlayBL or
 * _RecordBL method, returning that response unchanged. GetListServiceDetail instead chains two
 * _RecordBL lookups into one combined result. The two producer profile methods read a raw
 * multipart stream, pull form fields and an optional image, validate, upload the image through
 * _MediaBL and only then create or update the profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NLog;
using System.IO;
using System.ServiceModel.Web;
using PrivoRo.BusinessLayer;
using PrivoRo.Models;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Play;
using PrivoRo.Models.Record;
using HttpMultipartParser;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        #region PerformanceService

        //get my performance list
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetMyPerformanceList(CommonServiceRequestWithToken<PrivoRo.Models.Play.PlayRequestViewModel> _Request)
        {
            // Every method below uses the same gate: log an entry line, check the token, and only
            // on success pass the request to a business-layer object together with the long the
            // check returned in Result_value.
            logger.Info("GetMyPerformanceList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            // The token check reports success as a Result greater than 0; a Result of 0 or less
            // means the token was rejected, and Error_value then carries the reason.
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // The business-layer response is returned as is, so its Result, Result_value and
                // Error_value reach the caller untouched; _Response is only filled on the
                // rejected-token path.
                return _PlayBL.GetMyPerformanceList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                // Rejected token: Result is 0 and a new CommonCustomError is built by copying
                // ErrorCode and ErrorText from the token check, so the caller sees the same code
                // and text the check produced.
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetSerachMyPerformanceList(CommonServiceRequestWithToken<PrivoRo.Models.Play.PlayRequestViewModel> _Request)
        {
            logger.Info("GetSerachMyPerformanceList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Same gate as GetMyPerformanceList; the request parameter is passed to the
                // _PlayBL method whose name carries the same spelling as this endpoint.
                return _PlayBL.GetSerachMyPerformanceList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        /// <summary>
        /// The request parameter here is a CommonPagingFilterRequest wrapping PlayRequestViewModel,
        /// not the bare view model the two list methods above take, and it is passed whole to
        /// _PlayBL.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList_RedeemBeat(CommonServiceRequestWithToken<CommonPagingFilterRequest<PrivoRo.Models.Play.PlayRequestViewModel>> _Request)
        {
            logger.Info("GetUserPerformanceList_RedeemBeat");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                return _PlayBL.GetUserPerformanceList_RedeemBeat(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        public CommonServiceResponse<AdvancedPerformanceViewModel> GetPerformanceDetailForNotification(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            // The log entry for this endpoint reads GetLastVisitPerformance, so searching the log
            // for this endpoint's calls must use that text.
            logger.Info("GetLastVisitPerformance");
            CommonServiceResponse<AdvancedPerformanceViewModel> _Response = new CommonServiceResponse<AdvancedPerformanceViewModel>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // The ModuleIdRequestModel goes through unchanged, and _PlayBL alone decides which
                // performance detail is returned for the token's Result_value.
                return _PlayBL.GetPerformanceDetailForNotification(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        #endregion

        #region Media_Producer

        //get the last visit producer detail
        public CommonServiceResponse<AdvancedProducerViewModel> GetLastVisitProducerDetail(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("GetLastVisitProducerDetail");
            CommonServiceResponse<AdvancedProducerViewModel> _Response = new CommonServiceResponse<AdvancedProducerViewModel>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Producer lookups go to _RecordBL rather than _PlayBL; the ModuleIdRequestModel
                // and the token's Result_value are passed straight through.
                return _RecordBL.GetLastVisitProducerDetail(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //find a producer list
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFindProducerList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ProducerFilterViewModel>> _Request)
        {
            logger.Info("GetFindProducerList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Paging and the ProducerFilterViewModel filter are applied inside _RecordBL; this
                // method only gates on the token.
                return _RecordBL.GetFindProducerList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //Get list of detail related to the service like: Service Name and Service Category 
        public CommonServiceResponse<ListServiceDetailViewModel> GetListServiceDetail(CommonServiceRequestWithToken<string> _Request)
        {
            // Builds one response from two _RecordBL lookups, both keyed only on the token's
            // Result_value; the service master list is fetched first, then the service producer
            // detail.
            logger.Info("GetListServiceDetail");
            CommonServiceResponse<ListServiceDetailViewModel> _Response = new CommonServiceResponse<ListServiceDetailViewModel>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // If this first lookup fails, the second one is never called and its error is what
                // the caller receives.
                CommonServiceResponse<List<ServiceMasterViewModel>> _SMResponse = _RecordBL.GetServiceMasterDetail(_AuthenticationTokenResponse.Result_value);
                if (_SMResponse.Result > 0)
                {
                    // Result is set to 1 before the second lookup runs, so it is the second
                    // lookup's outcome that decides the final Result.
                    _Response.Result = 1;
                    _Response.Result_value = new ListServiceDetailViewModel();
                    _Response.Result_value.ServiceMaster = new List<ServiceMasterViewModel>();
                    _Response.Result_value.ServiceMaster = _SMResponse.Result_value;

                    // The second lookup runs only after ServiceMaster has already been placed in
                    // Result_value.
                    CommonServiceResponse<ListServiceProducerViewModel> _SPResponse = _RecordBL.GetListServiceProducerDetail(_AuthenticationTokenResponse.Result_value);
                    if (_SPResponse.Result > 0)
                    {
                        _Response.Result_value.ListServiceProducer = new ListServiceProducerViewModel();
                        _Response.Result_value.ListServiceProducer = _SPResponse.Result_value;
                    }
                    else
                    {
                        // On failure Result goes back to 0, but Result_value still holds the
                        // ServiceMaster list filled above, so callers must check Result before
                        // reading any part of Result_value.
                        _Response.Result = 0;
                        _Response.Error_value = new CommonCustomError();
                        // Error_value ends up as the lookup's own error object rather than a
                        // field-by-field copy like the token path builds.
                        _Response.Error_value = _SPResponse.Error_value;
                    }
                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError();
                    _Response.Error_value = _SMResponse.Error_value;
                }
                // This return covers both inner outcomes; the final return below is reached only
                // when the token is rejected.
                return _Response;
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //create the producer profile
        public CommonServiceResponse<long> CreateProducerProfile(System.IO.Stream _Request)
        {
            // Takes the raw request body instead of a token-wrapped model because the form carries
            // an optional image file alongside text fields, and the token itself is one of those
            // fields.
            logger.Info("CMService: CreateProducerProfile");
            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                // The numbered log markers 1 to 17 trace progress through the method; the last
                // number logged before an exception shows which step failed.
                logger.Info("1");

                // The parser reads the multipart body up front; a malformed body throws here and
                // the catch turns it into error 101.
                var _MultiPassData = new MultipartFormDataParser(_Request);

                logger.Info("parameter start");
                // Each form field is logged by name and value, except that the value of
                // AuthenticationToken is replaced with *** so the token never reaches the log.
                foreach (var _Parameter in _MultiPassData.Parameters)
                {
                    logger.Info("parameter: " + _Parameter.Name + " : " + (_Parameter.Name == "AuthenticationToken" ? "***" : _Parameter.Data));
                }
                logger.Info("parameter end");

                logger.Info("2");
                // All fields are read as strings before the token is checked; numeric ones are
                // converted later, when the model is built.
                var _Token = _MultiPassData.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                var _CompanyName = _MultiPassData.GetParameterValue("CompanyName");
                logger.Info("4");
                var _CompanyDetail = _MultiPassData.GetParameterValue("CompanyDetail");
                logger.Info("5");
                var _ContactEmailId = _MultiPassData.GetParameterValue("ContactEmailId");
                logger.Info("6");
                var _ContactPhoneId = _MultiPassData.GetParameterValue("ContactPhoneId");
                logger.Info("7");
                var _LinkedInProfile = _MultiPassData.GetParameterValue("LinkedInProfile");
                logger.Info("8");
                var _FacebookProfile = _MultiPassData.GetParameterValue("FacebookProfile");
                logger.Info("9");
                var _WebsiteLink = _MultiPassData.GetParameterValue("WebsiteLink");
                logger.Info("10");
                var _OtherLink = _MultiPassData.GetParameterValue("OtherLink");
                logger.Info("11");
                // UseProfilePic picks between reusing an existing picture (1) and uploading the
                // attached image (0); it is checked again at several later points.
                var _UseProfilePic = _MultiPassData.GetParameterValue("UseProfilePic");
                logger.Info("12");
                var _LocationId = _MultiPassData.GetParameterValue("LocationId");

                // Empty name and type with null bytes mean "no image"; the later null check on
                // _ImageFileContents is what decides whether an upload happens.
                var _ImageFileName = string.Empty;
                var _ImageMimeType = string.Empty;
                byte[] _ImageFileContents = null;

                // An image is taken only when UseProfilePic converts to 0, at least one file was
                // sent and the first file is not empty; other files are ignored. Convert.ToInt32
                // of a null string gives 0, so a missing field counts as 0, while non-numeric text
                // throws and lands in the catch. Example: UseProfilePic "0" with a zero-length
                // file leaves the bytes null and the profile is created without a picture URL.
                if (Convert.ToInt32(_UseProfilePic) == 0 && _MultiPassData.Files.Count > 0 && _MultiPassData.Files.First().Data.Length > 0)
                {
                    var _ProfilePic = _MultiPassData.Files.First();

                    logger.Info("13");
                    _ImageFileName = _ProfilePic.FileName;
                    logger.Info("14");
                    _ImageMimeType = _ProfilePic.ContentType;
                    logger.Info("15");
                    var _FileContents = _ProfilePic.Data;
                    logger.Info("16");
                    // ToByteArray converts the file part's Data stream into a byte array held in
                    // memory for the upload request.
                    _ImageFileContents = ToByteArray(_FileContents);
                    logger.Info("17");
                }

                // The token is checked only after the whole body has been parsed and any image
                // read, so a rejected token still pays for reading the full upload.
                CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Token);

                if (_AuthenticationTokenResponse.Result > 0)
                {
                    // LocationId goes through Convert.ToInt64: a missing value becomes 0, and
                    // non-numeric text throws and ends as error 101 from the catch.
                    var _RequestModel = new CreateUpdateProducerProfile()
                    {
                        CompanyName = _CompanyName,
                        CompanyDetail = _CompanyDetail,
                        LinkedInProfile = _LinkedInProfile,
                        FacebookProfile = _FacebookProfile,
                        WebsiteLink = _WebsiteLink,
                        OtherLink = _OtherLink,                        
                        LocationId= Convert.ToInt64(_LocationId)
                    };

                    // The contact ids are set only when their field has text, otherwise they keep
                    // the model's default; text that is not a number throws and ends in the catch.
                    if (!string.IsNullOrEmpty(_ContactEmailId))
                    {
                        _RequestModel.ContactEmailId = Convert.ToInt64(_ContactEmailId);
                    }
                    if (!string.IsNullOrEmpty(_ContactPhoneId))
                    {
                        _RequestModel.ContactPhoneId = Convert.ToInt64(_ContactPhoneId);
                    }
                    // Only a value converting to exactly 1 gives Yes here; 0, a missing field or
                    // any other number gives No at this point.
                    if (Convert.ToInt32(_UseProfilePic) == 1)
                        _RequestModel.UseProfilePic = IsYesNo.Yes;
                    else
                        _RequestModel.UseProfilePic = IsYesNo.No;

                    // The caller's address is stored on the model before validation, so the
                    // validator and the business layer both receive it.
                    _RequestModel.IPAddress = GetClientAddress();

                    // Validation runs before any upload so a rejected request leaves no stored
                    // media; any non-empty string counts as failure and is returned as error 102
                    // with that string as its text.
                    string _ValidationResult = _RecordBL.ValidateCreateProducerProfile(_RequestModel);

                    if (_ValidationResult != string.Empty)
                    {
                        _Response.Result = 0;
                        _Response.Error_value = new CommonCustomError() { ErrorCode = 102, ErrorText = _ValidationResult };
                        return _Response;
                    }


                    // Trace: UseProfilePic "2" gets No at the earlier check (not 1), skips this
                    // branch (not 0) and the else branch sets Yes, without uploading anything. So
                    // only "0" can lead to an upload, and any other value ends as Yes.
                    if (Convert.ToInt32(_UseProfilePic) == 0)
                    {
                        _RequestModel.UseProfilePic = IsYesNo.No;

                        // Null contents mean no usable file was attached; the profile is then
                        // created with ProfilePicURL left unset.
                        if (_ImageFileContents != null)
                        {
                            UploadMediaRequest _UploadRequestModel = new UploadMediaRequest();

                            _UploadRequestModel.FileName = _ImageFileName;
                            _UploadRequestModel.FileContents = _ImageFileContents;
                            // Create stores the picture under CMModules.Company in the Profile
                            // gallery as an image, while UpdateProducerProfile uses
                            // CMModules.ProducerMedia for the same kind of file.
                            _UploadRequestModel.Module = CMModules.Company;
                            _UploadRequestModel.GalleryType = GalleryType.Profile;
                            _UploadRequestModel.TypeOfMedia = MediaType.Image;
                            _UploadRequestModel.ContentType = _ImageMimeType;

                            // UploadMedia reports success through a bool Result; on success both
                            // MediaURL and MediaURL_T are copied onto the profile model.
                            UploadMediaResult _UploadResult = _MediaBL.UploadMedia(_UploadRequestModel, _AuthenticationTokenResponse.Result_value);

                            if (_UploadResult.Result)
                            {
                                _RequestModel.ProfilePicURL = _UploadResult.MediaURL;
                                _RequestModel.ProfilePicURL_T = _UploadResult.MediaURL_T;
                            }
                            else
                            {
                                // A failed upload stops the method before the profile is created
                                // and returns the same generic 101 text the catch uses.
                                _Response.Result = 0;
                                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in creating the producer profile." };
                                return _Response;
                            }
                        }
                    }
                    else
                    {
                        _RequestModel.UseProfilePic = IsYesNo.Yes;
                    }

                    // The business-layer response replaces _Response entirely, so its Result, long
                    // value and any error are what the caller receives.
                    _Response = _RecordBL.CreateProducerProfile(_RequestModel, _AuthenticationTokenResponse.Result_value);
                }
                else
                {
                    // Rejected token: the error from the check is copied and returned; nothing has
                    // been uploaded at this point because uploads happen only after the token and
                    // validation pass.
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, conversion, upload or the business layer is logged
                // in full and reduced to error 101 with a generic message, so the caller never
                // sees exception details.
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in creating the producer profile." };
            }
            return _Response;
        }

        //update the producer profile
        public CommonServiceResponse<bool> UpdateProducerProfile(System.IO.Stream _Request)
        {
            // The entry log line here reads UpdateTeacherProfile, so searching the log for this
            // endpoint's calls must use that text.
            logger.Info("CMService: UpdateTeacherProfile");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                logger.Info("1");

                // Same multipart handling as CreateProducerProfile: parse the body, log every
                // field with the token value masked, then read the fields as strings.
                var _MultiPassData = new MultipartFormDataParser(_Request);

                logger.Info("parameter start");

                foreach (var _Parameter in _MultiPassData.Parameters)
                {
                    logger.Info("parameter: " + _Parameter.Name + " : " + (_Parameter.Name == "AuthenticationToken" ? "***" : _Parameter.Data));
                }
                logger.Info("parameter end");

                logger.Info("2");
                var _Token = _MultiPassData.GetParameterValue("AuthenticationToken");
                // ProducerId is read from the form and converted later with Convert.ToInt64,
                // giving 0 when the field is absent.
                var _ProducerId = _MultiPassData.GetParameterValue("ProducerId");

                logger.Info("3");
                var _CompanyName = _MultiPassData.GetParameterValue("CompanyName");
                logger.Info("4");
                var _CompanyDetail = _MultiPassData.GetParameterValue("CompanyDetail");
                logger.Info("5");
                var _ContactEmailId = _MultiPassData.GetParameterValue("ContactEmailId");
                logger.Info("6");
                var _ContactPhoneId = _MultiPassData.GetParameterValue("ContactPhoneId");
                logger.Info("7");
                var _LinkedInProfile = _MultiPassData.GetParameterValue("LinkedInProfile");
                logger.Info("8");
                var _FacebookProfile = _MultiPassData.GetParameterValue("FacebookProfile");
                logger.Info("9");
                var _WebsiteLink = _MultiPassData.GetParameterValue("WebsiteLink");
                logger.Info("10");
                var _OtherLink = _MultiPassData.GetParameterValue("OtherLink");
                logger.Info("11");
                // IsPicChanged replaces the create flow's UseProfilePic: 1 means a new picture is
                // attached and should be uploaded, anything else keeps the current picture.
                var _IsPicChanged = _MultiPassData.GetParameterValue("IsPicChanged");
                logger.Info("12");
                var _LocationId = _MultiPassData.GetParameterValue("LocationId");

                var _ImageFileName = string.Empty;
                var _ImageMimeType = string.Empty;
                byte[] _ImageFileContents = null;

                // An image is read only when IsPicChanged converts to 1 and the first attached
                // file is not empty; a missing field converts to 0, so no image is read.
                if (Convert.ToInt32(_IsPicChanged) == 1 && _MultiPassData.Files.Count > 0 && _MultiPassData.Files.First().Data.Length > 0)
                {
                    var _ProfilePic = _MultiPassData.Files.First();

                    logger.Info("13");
                    _ImageFileName = _ProfilePic.FileName;
                    logger.Info("14");
                    _ImageMimeType = _ProfilePic.ContentType;
                    logger.Info("15");
                    var _FileContents = _ProfilePic.Data;
                    logger.Info("16");
                    _ImageFileContents = ToByteArray(_FileContents);
                    logger.Info("17");
                }

                CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Token);

                if (_AuthenticationTokenResponse.Result > 0)
                {
                    var _RequestModel = new CreateUpdateProducerProfile()
                    {
                        ProducerId = Convert.ToInt64(_ProducerId),
                        CompanyName = _CompanyName,
                        CompanyDetail = _CompanyDetail,                        
                        LinkedInProfile = _LinkedInProfile,
                        FacebookProfile = _FacebookProfile,
                        WebsiteLink = _WebsiteLink,
                        OtherLink = _OtherLink,
                        LocationId = Convert.ToInt64(_LocationId)
                    };

                    // Contact ids follow the same rule as in create: set only when the field has
                    // text, with non-numeric text throwing into the catch.
                    if (!string.IsNullOrEmpty(_ContactEmailId))
                    {
                        _RequestModel.ContactEmailId = Convert.ToInt64(_ContactEmailId);
                    }

                    if (!string.IsNullOrEmpty(_ContactPhoneId))
                    {
                        _RequestModel.ContactPhoneId = Convert.ToInt64(_ContactPhoneId);
                    }

                    // Unlike the create flow, no later branch overrides this flag, so any value
                    // other than 1, including a missing field, stays No.
                    if (Convert.ToInt32(_IsPicChanged) == 1)
                        _RequestModel.IsPicChanged = IsYesNo.Yes;
                    else
                        _RequestModel.IsPicChanged = IsYesNo.No;
                    
                    _RequestModel.IPAddress = GetClientAddress();                    

                    // Validation comes before the upload so a rejected update stores no new media;
                    // a non-empty result is returned as error 102 with that text.
                    string _ValidationResult = _RecordBL.ValidateUpdateProducerProfile(_RequestModel);

                    if (_ValidationResult != string.Empty)
                    {
                        _Response.Result = 0;
                        _Response.Error_value = new CommonCustomError() { ErrorCode = 102, ErrorText = _ValidationResult };
                        return _Response;
                    }

                    // Upload happens only when IsPicChanged is 1 and image bytes were read; with
                    // IsPicChanged 1 but no usable file, the model goes on with IsPicChanged Yes
                    // and no ProfilePicURL.
                    if (Convert.ToInt32(_IsPicChanged) == 1 && _ImageFileContents != null)
                    {
                        UploadMediaRequest _UploadRequestModel = new UploadMediaRequest();

                        _UploadRequestModel.FileName = _ImageFileName;
                        _UploadRequestModel.FileContents = _ImageFileContents;
                        // The update stores the picture under CMModules.ProducerMedia in the
                        // Profile gallery, not under CMModules.Company as create does.
                        _UploadRequestModel.Module = CMModules.ProducerMedia;
                        _UploadRequestModel.GalleryType = GalleryType.Profile;
                        _UploadRequestModel.TypeOfMedia = MediaType.Image;
                        _UploadRequestModel.ContentType = _ImageMimeType;

                        UploadMediaResult _UploadResult = _MediaBL.UploadMedia(_UploadRequestModel, _AuthenticationTokenResponse.Result_value);

                        if (_UploadResult.Result)
                        {
                            _RequestModel.ProfilePicURL = _UploadResult.MediaURL;
                            _RequestModel.ProfilePicURL_T = _UploadResult.MediaURL_T;
                        }
                        else
                        {
                            // A failed upload stops the update before the business layer is called
                            // and returns the same generic 101 text the catch uses.
                            _Response.Result = 0;
                            _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating the producer profile." };
                            return _Response;
                        }
                    }

                    // The business-layer response replaces _Response, so its bool result and any
                    // error are what the caller receives.
                    _Response = _RecordBL.UpdateProducerProfile(_RequestModel, _AuthenticationTokenResponse.Result_value);
                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged in full and reduced to error 101 with the generic update
                // message.
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating the producer profile." };
            }
            return _Response;
        }

        //add producer to favourite list
        public CommonServiceResponse<long> AddProducerToFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("AddProducerToFavouriteList");
            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Adding a favourite also passes the caller's address from GetClientAddress to
                // _RecordBL, next to the request and the token's Result_value.
                return _RecordBL.AddProducerToFavouriteList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value, GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }


            return _Response;
        }

        //remove producer from favourite list
        public CommonServiceResponse<bool> RemoveProducerFromFavouriteList(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("RemoveProducerFromFavouriteList");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Removal passes the caller's address in the same way as adding; the business
                // layer decides what happens when the producer is not in the list.
                return _RecordBL.RemoveProducerFromFavouriteList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value, GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }


            return _Response;
        }

        //get favorite producer list
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFavoriteProducerList(CommonServiceRequestWithToken<CommonPagingFilterRequest<ProducerFilterViewModel>> _Request)
        {
            logger.Info("GetFavoriteProducerList");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Paging and the producer filter for the favourite list are applied inside
                // _RecordBL, as in GetFindProducerList.
                return _RecordBL.GetFavoriteProducerList(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }
        #endregion

        #region ProducerService

        //DeleteProducerService
        public CommonServiceResponse<bool> DeleteProducerService(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeleteProducerService");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Deletion gets only the module id and the token's Result_value; no client address
                // is passed here.
                return _RecordBL.DeleteProducerService(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //CreateProducerService
        public CommonServiceResponse<long> CreateProducerService(CommonServiceRequestWithToken<ProducerServicesViewModel> _Request)
        {
            logger.Info("CreateProducerService");
            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Creating a service passes GetClientAddress as a third argument, while updating
                // and deleting a service pass no address.
                return _RecordBL.CreateProducerService(_Request.RequestParam, _AuthenticationTokenResponse.Result_value, GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //UpdateProducerService
        public CommonServiceResponse<bool> UpdateProducerService(CommonServiceRequestWithToken<ProducerServicesViewModel> _Request)
        {
            logger.Info("UpdateProducerService");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // The whole ProducerServicesViewModel is handed to _RecordBL; which fields are
                // changed is decided there.
                return _RecordBL.UpdateProducerService(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }

        //UpdateProducerServicePublishInfo
        public CommonServiceResponse<bool> UpdateProducerServicePublishInfo(CommonServiceRequestWithToken<MakePublishUnPublishRequest> _Request)
        {
            logger.Info("UpdateProducerServicePublishInfo");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // The MakePublishUnPublishRequest goes through unchanged; the publish or unpublish
                // choice is carried inside it, not decided here.
                return _RecordBL.UpdateProducerServicePublishInfo(_Request.RequestParam, _AuthenticationTokenResponse.Result_value);
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }
        #endregion

        #region ProducerTestimonial

        public CommonServiceResponse<bool> CreateTestimonial(CommonServiceRequestWithToken<TestimonialViewModel> _Request)
        {
            logger.Info("CreateTestimonial");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> _AuthenticationTokenResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_AuthenticationTokenResponse.Result > 0)
            {
                // Testimonials take the caller's address as a third argument, like producer
                // favourites and service creation.
                return _RecordBL.CreateTestimonial(_Request.RequestParam, _AuthenticationTokenResponse.Result_value,GetClientAddress());
            }
            else
            {
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError() { ErrorCode = _AuthenticationTokenResponse.Error_value.ErrorCode, ErrorText = _AuthenticationTokenResponse.Error_value.ErrorText };
            }

            return _Response;
        }
        #endregion
    }


}
