/*
 * Exposes user-account operations as service calls: sign-up, sign-in and password flows, reading
 * and updating profiles, uploading a profile picture, managing e-mail and phone contacts, location
 * lookups and a user's saved locations. Most methods take a CommonServiceRequestWithToken and
 * first pass its token to UserBL.IsAuthenticationTokenValid. A Result above zero lets the call
 * through, with Result_value passed on as the acting user's id; any other Result returns a new
 * response with Result 0 carrying the token error's code and text. The business-layer objects are
 * built once in the constructor and shared by every method on the instance, while sign-up, sign-in
 * and the verification and reset flows go to UserBL without a token check.
 */
using PrivoRo.BusinessLayer.BandBox;
using PrivoRo.BusinessLayer.Beats;
using PrivoRo.BusinessLayer.Booking;
using PrivoRo.BusinessLayer.Band;
using PrivoRo.BusinessLayer.Calender;
using PrivoRo.BusinessLayer.CommonUtilities;
using PrivoRo.BusinessLayer.Discuss;
using PrivoRo.BusinessLayer.ForSale;
using PrivoRo.BusinessLayer.Learn;
using PrivoRo.BusinessLayer.Lute;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.BusinessLayer.OffenceData;
using PrivoRo.BusinessLayer.Patronage;
using PrivoRo.BusinessLayer.Play;
using PrivoRo.BusinessLayer.Read;
using PrivoRo.BusinessLayer.Record;
using PrivoRo.BusinessLayer.Space;
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Common;
using PrivoRo.Models.DeviceInfo;
using PrivoRo.Models.ManageLocation;
using PrivoRo.Models.Media;
using PrivoRo.Models.User;
using HttpMultipartParser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BusinessLayer = PrivoRo.BusinessLayer;

namespace PrivoRo.Services
{

    public partial class CMService : ICMService
    {
        /// <summary>
        /// Business-layer objects held for the lifetime of this service instance; all of them are
        /// created together in the constructor, and the methods below reach data only through them,
        /// mostly through _UserBL.
        /// </summary>
        private UserBL _UserBL;
        private MediaBL _MediaBL;
        private ForSaleBL _ForSaleBL;
        private CommonActivitiesBL _CommonActivitiesBL;
        private RatingBL _RatingBL;
        private BandBL _BandBL;
        private ReadBL _ReadBL;
        private SocialMediaBL _SocialMediaBL;
        private BeatsBL _BeatsBL;
        private SpaceBL _SpaceBL;
        private LearnBL _LearnBL;
        private EventBL _EventBL;
        private OffenceDataBL _OffenceDataBL;
        private DiscussBL _DiscussBL;
        private PlayBL _PlayBL;
        private RecordBL _RecordBL;
        /// <summary>
        /// Named through the BusinessLayer alias, so this resolves to
        /// PrivoRo.BusinessLayer.QRCodeAlbumBL rather than to a class from one of the imported
        /// sub-namespaces.
        /// </summary>
        private BusinessLayer.QRCodeAlbumBL _QRCodeAlbumBL;
        private PatronageBL _PatronageBL;
        private BuildingBL _BuildingBL;
        private BookingBL _BookingBL;
        private LuteBL _LuteBL;

        /// <summary>
        /// Builds all 21 business-layer objects eagerly with new, so creating the service
        /// constructs every one of them even when a request only needs UserBL; nothing is passed
        /// in, so swapping one of them out means changing these assignments.
        /// </summary>
        public CMService()
        {
            _UserBL = new UserBL();
            _MediaBL = new MediaBL();
            _ForSaleBL = new ForSaleBL();
            _CommonActivitiesBL = new CommonActivitiesBL();
            _RatingBL = new RatingBL();
            _BandBL = new BandBL();
            _ReadBL = new ReadBL();
            _SocialMediaBL = new SocialMediaBL();
            _BeatsBL = new BeatsBL();
            _SpaceBL = new SpaceBL();
            _LearnBL = new LearnBL();
            _EventBL = new EventBL();
            _OffenceDataBL = new OffenceDataBL();
            _DiscussBL = new DiscussBL();
            _PlayBL = new PlayBL();
            _RecordBL = new RecordBL();
            _QRCodeAlbumBL = new BusinessLayer.QRCodeAlbumBL();
            _PatronageBL = new PatronageBL();
            _BuildingBL = new BuildingBL();
            _BookingBL = new BookingBL();
            _LuteBL = new LuteBL();
        }

        /// <summary>
        /// Any IPAddress the client put in the request is overwritten with the value from
        /// GetClientAddress before delegating, so the address handed to UserSignUp comes from this
        /// side rather than from the request body.
        /// </summary>
        public CommonServiceResponse<SignUpSignInResult> UserSignUp(UserBasicInfoViewModel _Request)
        {
            _Request.IPAddress = GetClientAddress();
            return _UserBL.UserSignUp(_Request);
        }

        /// <summary>
        /// Needs no authentication token; the verification request goes to UserBL unchanged and its
        /// response is returned as is.
        /// </summary>
        public CommonServiceResponse<bool> SignupVerification(VerificationViewModel _Request)
        {
            return _UserBL.SignupVerification(_Request);
        }

        /// <summary>
        /// Also unauthenticated; the caller identifies the account through the
        /// UserBasicInfoViewModel itself, not through a token.
        /// </summary>
        public CommonServiceResponse<long> ResendSignupVerificationToken(UserBasicInfoViewModel _Request)
        {
            return _UserBL.ResendSignupVerificationToken(_Request);
        }

        /// <summary>
        /// Sign-in has no token yet, so nothing is validated here; SignUpSignInResult is whatever
        /// UserBL returns.
        /// </summary>
        public CommonServiceResponse<SignUpSignInResult> UserSignIn(UserBasicInfoViewModel _Request)
        {
            return _UserBL.UserSignIn(_Request);
        }

        /// <summary>
        /// Unlike the other token-bearing methods, no IsAuthenticationTokenValid check is made
        /// here; only the token string is handed to LogOutUser, which decides what an unknown token
        /// means.
        /// </summary>
        public CommonServiceResponse<bool> LogOutUser(CommonServiceRequestWithToken<string> _Request)
        {
            return _UserBL.LogOutUser(_Request.AuthenticationToken);
        }

        /// <summary>
        /// The public name and the business-layer name differ: VerifyUserName delegates to
        /// VerifyUserDetails.
        /// </summary>
        public CommonServiceResponse<bool> VerifyUserName(UserVerificationViewModel _Request)
        {
            return _UserBL.VerifyUserDetails(_Request);
        }

        /// <summary>
        /// Part of the password reset flow, which runs without an authentication token; the reset
        /// token travels inside ResetPasswordViewModel.
        /// </summary>
        public CommonServiceResponse<bool> VerifyResetPasswordToken(ResetPasswordViewModel _Request)
        {
            return _UserBL.VerifyResetPasswordToken(_Request);
        }

        public CommonServiceResponse<bool> ResetPassword(ResetPasswordViewModel _Request)
        {
            return _UserBL.ResetPassword(_Request);
        }

        /// <summary>
        /// Token check pattern repeated through the rest of the class: tokenResult.Result above
        /// zero means valid and Result_value is the id the token resolves to. For example, Result 1
        /// with Result_value 42 calls ChangePassword for id 42, while Result 0 skips the business
        /// call entirely.
        /// </summary>
        public CommonServiceResponse<SignUpSignInResult> ChangePassword(CommonServiceRequestWithToken<ResetPasswordViewModel> _Request)
        {
            logger.Info("ChangePassword");
            var response = new CommonServiceResponse<SignUpSignInResult>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.ChangePassword(_Request.RequestParam, tokenResult.Result_value);
            }
            // The failure path reads tokenResult.Error_value, so it relies on the validator
            // filling Error_value whenever Result is zero or below; the code and text are copied
            // into a new CommonCustomError instead of reusing that object.
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Combines two reads: the profile from UserBL and then the beats and notification summary
        /// from BeatsBL, both keyed by the token's id.
        /// </summary>
        public CommonServiceResponse<UserViewModel> GetUserProfileDetail(CommonServiceRequestWithToken<string> _Request)
        {
            logger.Info("CMService: GetUserProfileDetail");
            var response = new CommonServiceResponse<UserViewModel>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                response = _UserBL.GetUserProfileDetail(tokenResult.Result_value);
                if (response.Result > 0)
                {
                    // Runs only after a successful profile read, so a failed read is returned
                    // without the BeatsBL call; the BeatsBL response's own Result is not checked,
                    // and only its Result_value is assigned onto the profile.
                    response.Result_value.BeatsAndNotificationDetail = _BeatsBL.GetUserBeatsAndNotificationDetails(tokenResult.Result_value).Result_value;
                }
                return response;
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Order matters here: device info is saved first, and the profile is read only if that
        /// save succeeds, so a failed device update returns its error with no profile data.
        /// </summary>
        public CommonServiceResponse<UserViewModel> GetUserProfileDetailWithDeviceInfo(CommonServiceRequestWithToken<DeviceInfoViewModel> _Request)
        {
            logger.Info("CMService: GetUserProfileDetailWithDeviceInfo");
            var response = new CommonServiceResponse<UserViewModel>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                CommonServiceResponse<bool> deviceResult = _UserBL.UpdateDeviceInfo(_Request.RequestParam, tokenResult.Result_value);
                // Requires Result to equal exactly 1, stricter than the greater-than-zero test
                // used for tokens; a device response with Result 2 would take the error branch.
                if (deviceResult.Result == 1)
                {
                    response = _UserBL.GetUserProfileDetail(tokenResult.Result_value);
                    if (response.Result > 0)
                    {
                        response.Result_value.BeatsAndNotificationDetail = _BeatsBL.GetUserBeatsAndNotificationDetails(tokenResult.Result_value).Result_value;
                    }
                }
                else
                {
                    response.Result = 0;
                    // The device error object is passed through as is, unlike token errors, which
                    // are rebuilt field by field.
                    response.Error_value = deviceResult.Error_value;
                }
                return response;
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Takes the raw request body as multipart form data instead of a token wrapper; the token
        /// arrives as the form field named authenticationtoken. Parsing and buffering the file
        /// happen before the token is validated, so the whole upload is read even when the token
        /// turns out to be invalid.
        /// </summary>
        public CommonServiceResponse<MediaViewModel> UpdateUserProfilePic(Stream _Request)
        {
            var response = new CommonServiceResponse<MediaViewModel>();
            try
            {
                // The numbered log lines mark progress through parsing, so the last number logged
                // shows which step threw when the catch below reports an error.
                logger.Info("1");
                // The parser reads the incoming stream when it is constructed; a malformed body
                // throws here and ends in the error 101 response.
                var parser = new MultipartFormDataParser(_Request);
                logger.Info("2");
                string authenticationToken = parser.GetParameterValue("authenticationtoken");
                // Logs only whether the token is present, never its value.
                logger.Info("AuthenticationToken: " + (string.IsNullOrEmpty(authenticationToken) ? "missing" : "provided"));
                // Only the first file part is used and any others are ignored; with no file part
                // at all, First throws InvalidOperationException, which the catch turns into error
                // 101.
                FilePart file = parser.Files.First();
                logger.Info("3");
                string fileName = file.FileName;
                logger.Info("4");
                string contentType = file.ContentType;
                logger.Info("5");
                Stream data = file.Data;
                logger.Info("6");
                // The file is buffered completely into memory because UploadMediaRequest carries
                // the contents as a byte array.
                byte[] fileContents = ToByteArray(data);
                logger.Info("7");
                logger.Info("ContentType: " + contentType);
                // ToString on a byte array yields its type name, so this logs whether contents
                // exist rather than the bytes themselves.
                logger.Info("File Content: " + (fileContents == null ? null : fileContents.ToString()));
                logger.Info("File Name: " + fileName);
                // Validation comes after parsing because the token is only available once the form
                // fields have been read.
                CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(authenticationToken);
                if (tokenResult.Result > 0)
                {
                    // Files the picture under the User module and the ProfilePicture gallery with
                    // ModuleId set to the token's id, so it always attaches to the token owner's
                    // account; TypeOfMedia is fixed to Image, and the part's own content type is
                    // passed alongside.
                    var uploadRequest = new UploadMediaRequest();
                    uploadRequest.FileName = fileName;
                    uploadRequest.FileContents = fileContents;
                    uploadRequest.Module = CMModules.User;
                    uploadRequest.GalleryType = GalleryType.ProfilePicture;
                    uploadRequest.ModuleId = tokenResult.Result_value;
                    uploadRequest.TypeOfMedia = MediaType.Image;
                    uploadRequest.ContentType = contentType;
                    response = _MediaBL.UpdateSingleMediaType(uploadRequest, tokenResult.Result_value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
                    // Returning here inside the try gives the same result as falling through to
                    // the final return.
                    return response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in uploading media." };
            }
            return response;
        }

        /// <summary>
        /// The token check runs before the try, so an exception from IsAuthenticationTokenValid is
        /// not caught here; only the logging and the business call are covered by the catch.
        /// </summary>
        public CommonServiceResponse<bool> UpdateUserProfileDetail(CommonServiceRequestWithToken<UserBasicInfoViewModel> _Request)
        {
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            logger.Info("1");
            logger.Info(tokenResult.Result);
            try
            {
                if (tokenResult.Result > 0)
                {
                    logger.Info(tokenResult.Result_value);
                    // RequestParam is read here for logging, so a request without RequestParam
                    // fails at this point and is answered with error 101. The UserID it carries is
                    // only logged; the business call receives the token's id as a separate
                    // argument.
                    logger.Info(_Request.RequestParam.UserID);
                    logger.Info(_Request.RequestParam.FirstName);
                    return _UserBL.UpdateUserProfileDetail(_Request.RequestParam, tokenResult.Result_value);
                }
                logger.Info("BL not called");
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
                return response;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating user profile." };
                return response;
            }
        }

        /// <summary>
        /// Two ids are involved: RequestParam names the profile to fetch, while the token's id
        /// identifies the viewer.
        /// </summary>
        public CommonServiceResponse<UserViewModel> GetOtherUserProfile(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var response = new CommonServiceResponse<UserViewModel>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetOtherUserProfile(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// A standalone form of the device update that GetUserProfileDetailWithDeviceInfo performs
        /// before reading the profile; here UserBL's result is returned directly.
        /// </summary>
        public CommonServiceResponse<bool> UpdateDeviceInfo(CommonServiceRequestWithToken<DeviceInfoViewModel> _Request)
        {
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.UpdateDeviceInfo(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Calls the same DeleteContactDetail as DeletePhoneNumber with the given ModuleId, so
        /// which contact gets removed is decided by that id, not by which endpoint was called.
        /// </summary>
        public CommonServiceResponse<bool> DeleteEmailId(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeleteEmailId");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.DeleteContactDetail(_Request.RequestParam.ModuleId, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The client address from GetClientAddress is passed along with the new e-mail and the
        /// token's id; the returned long comes straight from CreateEmailIdWithVerificationCode.
        /// </summary>
        public CommonServiceResponse<long> AddEmailId(CommonServiceRequestWithToken<UserEmailIdViewModel> _Request)
        {
            logger.Info("AddEmailId");
            var response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.CreateEmailIdWithVerificationCode(_Request.RequestParam, tokenResult.Result_value, GetClientAddress());
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// E-mail verification runs without a token, whereas VerifyPhoneNumber below requires one
        /// and ties the code to the token's id.
        /// </summary>
        public CommonServiceResponse<bool> VerifyEmailVerificationCode(VerificationViewModel _Request)
        {
            return _UserBL.VerifyEmailVerificationCode(_Request);
        }

        /// <summary>
        /// Same delegation as DeleteEmailId: DeleteContactDetail with RequestParam.ModuleId and the
        /// token's id.
        /// </summary>
        public CommonServiceResponse<bool> DeletePhoneNumber(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            logger.Info("DeletePhoneNumber");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.DeleteContactDetail(_Request.RequestParam.ModuleId, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Like AddEmailId, this passes the client address and returns the long produced by
        /// CreatePhoneNumberWithVerificationCode.
        /// </summary>
        public CommonServiceResponse<long> AddPhoneNumber(CommonServiceRequestWithToken<UserPhoneViewModel> _Request)
        {
            logger.Info("AddPhoneNumber");
            var response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.CreatePhoneNumberWithVerificationCode(_Request.RequestParam, tokenResult.Result_value, GetClientAddress());
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Only the VerificationToken string is taken from the request; the account comes from the
        /// authentication token, not from any id in the view model.
        /// </summary>
        public CommonServiceResponse<bool> VerifyPhoneNumber(CommonServiceRequestWithToken<VerificationViewModel> _Request)
        {
            logger.Info("VerifyPhoneNumber");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.VerifyPhoneNumber(_Request.RequestParam.VerificationToken, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The SetContactPrimaryViewModel is passed whole, with the token's id alongside it as the
        /// acting user.
        /// </summary>
        public CommonServiceResponse<bool> SetPrimaryContactDetail(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request)
        {
            logger.Info("SetPrimaryContactDetail");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.SetPrimaryContactDetail(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Distinct from DeleteEmailId and DeletePhoneNumber: this goes to DeleteContactsDetail and
        /// takes the whole SetContactPrimaryViewModel rather than a single ModuleId.
        /// </summary>
        public CommonServiceResponse<bool> DeleteContactsDetail(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request)
        {
            logger.Info("DeleteContactsDetail");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.DeleteContactsDetail(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Passes the same SetContactPrimaryViewModel shape to ResendContactVerification, together
        /// with the token's id.
        /// </summary>
        public CommonServiceResponse<bool> ResendContactVerification(CommonServiceRequestWithToken<SetContactPrimaryViewModel> _Request)
        {
            logger.Info("ResendContactVerification");
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.ResendContactVerification(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The token is validated, but its id is not passed on, so GetRegionList receives nothing
        /// that identifies the caller.
        /// </summary>
        public CommonServiceResponse<List<RegionViewModel>> GetRegionList(CommonServiceRequestWithToken<string> _Request)
        {
            var response = new CommonServiceResponse<List<RegionViewModel>>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetRegionList();
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Unlike the region list, the country, state and city lookups pass both the
        /// FilterViewModel and the token's id to UserBL.
        /// </summary>
        public CommonServiceResponse<List<CountryViewModel>> GetCountryList(CommonServiceRequestWithToken<FilterViewModel> _Request)
        {
            var response = new CommonServiceResponse<List<CountryViewModel>>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetCountryList(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Same shape as GetCountryList: a FilterViewModel plus the token's id, with the returned
        /// list taken straight from UserBL.
        /// </summary>
        public CommonServiceResponse<List<StateViewModel>> GetStateList(CommonServiceRequestWithToken<FilterViewModel> _Request)
        {
            var response = new CommonServiceResponse<List<StateViewModel>>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetStateList(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Last of the lookup calls; it follows the same FilterViewModel and token id pattern as
        /// the country and state lists.
        /// </summary>
        public CommonServiceResponse<List<CityViewModel>> GetCityList(CommonServiceRequestWithToken<FilterViewModel> _Request)
        {
            var response = new CommonServiceResponse<List<CityViewModel>>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetCityList(_Request.RequestParam, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// Adds a location for the token's owner, passing the client address from GetClientAddress;
        /// the returned long is whatever AddUserLocation reports.
        /// </summary>
        public CommonServiceResponse<long> AddUserLocation(CommonServiceRequestWithToken<UserLocationViewModel> _Request)
        {
            var response = new CommonServiceResponse<long>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.AddUserLocation(_Request.RequestParam, tokenResult.Result_value, GetClientAddress());
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The request carries no parameters, so the token's id alone selects whose saved locations
        /// are listed.
        /// </summary>
        public CommonServiceResponse<List<UserLocationViewModel>> GetUserLocationList(CommonServiceRequestWithToken<string> _Request)
        {
            var response = new CommonServiceResponse<List<UserLocationViewModel>>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.GetUserLocationList(tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }

        /// <summary>
        /// The location to remove comes from RequestParam.ModuleId and the owner from the token's
        /// id; both are handed to DeleteUserLocation.
        /// </summary>
        public CommonServiceResponse<bool> DeleteUserLocation(CommonServiceRequestWithToken<ModuleIdRequestModel> _Request)
        {
            var response = new CommonServiceResponse<bool>();
            CommonServiceResponse<long> tokenResult = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (tokenResult.Result > 0)
            {
                return _UserBL.DeleteUserLocation(_Request.RequestParam.ModuleId, tokenResult.Result_value);
            }
            response.Result = 0;
            response.Error_value = new CommonCustomError { ErrorCode = tokenResult.Error_value.ErrorCode, ErrorText = tokenResult.Error_value.ErrorText };
            return response;
        }
    }
}
