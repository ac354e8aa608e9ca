/*
 * Handles account sign-up, sign-in, passwords, profiles, contacts and locations over one UserDAL,
 * and does its own work only where codes and tokens are involved. Before each DAL call that stores
 * one, it makes a fresh access token (a GUID) or a six-digit code, so the value stored and the
 * value mailed are the same. The mail goes out only when the DAL's Result is above 0, and a mail
 * failure is logged rather than changing the response. UserSignIn and VerifyUserDetails run
 * several checks in order and return a Failure response with a numeric error code at the first
 * check that fails.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using PrivoRo.BusinessLayer.Common;
using PrivoRo.DataAccessLayer.User;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.DeviceInfo;
using PrivoRo.Models.ManageLocation;
using PrivoRo.Models.User;
using PrivoRo.Utilities;
using NLog;

namespace PrivoRo.BusinessLayer.User
{
    /// <summary>
    /// User accounts, sessions and contacts. The business layer makes the access tokens and the
    /// verification codes the procedures store, and mails the codes to the user.
    /// </summary>
    public class UserBL
    {
        /// <summary>
        /// Used only by SendCode, to record mail errors.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once per UserBL, and every DAL call goes through it.
        /// </summary>
        private UserDAL _UserDAL;

        public UserBL()
        {
            _UserDAL = new UserDAL();
        }

        #region Sign up and sign in

        public CommonServiceResponse<SignUpSignInResult> UserSignUp(UserBasicInfoViewModel _Request)
        {
            // Made before the DAL call so the code stored with the account is the one mailed
            // below.
            string _Code = NewVerificationCode();
            CommonServiceResponse<SignUpSignInResult> _Response = _UserDAL.UserSignUp(_Request, NewAccessToken(), _Code);
            // A Result of 0 or less means sign-up failed, so no mail is sent and the DAL's
            // response goes back as is.
            if (_Response.Result > 0)
            {
                SendCode(_Request.UserName, "Your verification code", "Welcome to PrivoRo. Your sign-up verification code is " + _Code + ".");
            }
            return _Response;
        }

        public CommonServiceResponse<bool> SignupVerification(VerificationViewModel _Request)
        {
            return _UserDAL.SignupVerification(_Request);
        }

        public CommonServiceResponse<long> ResendSignupVerificationToken(UserBasicInfoViewModel _Request)
        {
            string _Code = NewVerificationCode();
            // A fresh code is made each time, and only the code goes to the resend DAL call, not a
            // new token.
            CommonServiceResponse<long> _Response = _UserDAL.ResendSignupVerificationToken(_Request, _Code);
            if (_Response.Result > 0)
            {
                SendCode(_Request.UserName, "Your verification code", "Your new sign-up verification code is " + _Code + ".");
            }
            return _Response;
        }

        /// <summary>
        /// Checks, in this order: the user exists (104), the password of an e-mail account (105) and
        /// the account is not deleted (111); then starts a new session. An account not verified yet
        /// gets its token too, and the token check refuses it (112) until the account is verified.
        /// </summary>
        public CommonServiceResponse<SignUpSignInResult> UserSignIn(UserBasicInfoViewModel _Request)
        {
            long _UserId;
            long _UserAccountId;
            string _AccessToken;
            bool _IsTokenExpire;

            // A result of 0 or less stops here, and _UserId from this lookup is the one the
            // session is later opened for.
            if (_UserDAL.IsUserAlreadyExist(_Request.UserName, _Request.AccountType, _Request.FacebookId, out _UserId, out _UserAccountId, out _AccessToken, out _IsTokenExpire) <= 0)
            {
                return Failure<SignUpSignInResult>(104, "User does not exist.");
            }

            // A second lookup supplies the stored password and deleted flag that the checks below
            // read.
            UserBasicInfoViewModel _User = _UserDAL.GetUserBasicDetails(_Request.UserName, (int)_Request.AccountType);
            // Also fails with 104 when the detail lookup finds no user, even after the existence
            // check passed.
            if (_User.UserID <= 0)
            {
                return Failure<SignUpSignInResult>(104, "User does not exist.");
            }
            // Only e-mail accounts compare passwords, as an exact ordinal match, and other account
            // types pass; for an e-mail account, a null stored password always fails.
            if (_Request.AccountType == UserAccountType.Email && (_User.Password == null || _User.Password != _Request.Password))
            {
                return Failure<SignUpSignInResult>(105, "Invalid user name or password.");
            }
            // Only the value 1 blocks, and any other Deleted value lets sign-in go on.
            if (_User.Deleted == 1)
            {
                return Failure<SignUpSignInResult>(111, "User account deactivated.");
            }

            // Every successful sign-in passes a new token, and the DAL's response carries the
            // session result.
            return _UserDAL.GetAuthenticationToken(_UserId, _Request.AccountType, NewAccessToken());
        }

        public CommonServiceResponse<bool> LogOutUser(string AuthenticationToken)
        {
            // The token alone identifies the session to end.
            return _UserDAL.LogOutUser(AuthenticationToken);
        }

        public CommonServiceResponse<bool> DeleteAccount(string AuthenticationToken)
        {
            return _UserDAL.DeleteAccount(AuthenticationToken);
        }

        public CommonServiceResponse<long> IsAuthenticationTokenValid(string AuthenticationToken)
        {
            return _UserDAL.IsAuthenticationTokenValid(AuthenticationToken);
        }

        #endregion

        #region Passwords

        /// <summary>
        /// For a known user name and account type, stores a new reset-password code and mails it.
        /// </summary>
        public CommonServiceResponse<bool> VerifyUserDetails(UserVerificationViewModel _Request)
        {
            UserBasicInfoViewModel _User = _UserDAL.VerifyUserDetails(_Request);
            // Zero or less means no account matched the request's details, so nothing is stored or
            // sent.
            if (_User.UserID <= 0)
            {
                return Failure<bool>(104, "User does not exist.");
            }

            string _Code = NewVerificationCode();
            // The code is stored as a reset-password code under the account's own type, and if
            // storing fails no mail goes out.
            if (!_UserDAL.CreateVerificationToken(_User.UserID, (int)_User.AccountType, (int)ResendVerificationType.ResetPassword, _Code))
            {
                return Failure<bool>(101, "Error in creating the reset password code.");
            }
            // Prefers the stored user name and falls back to the request's when the stored one is
            // null or empty.
            SendCode(String.IsNullOrEmpty(_User.UserName) ? _Request.UserName : _User.UserName, "Your password reset code", "Your password reset code is " + _Code + ".");

            // Success is Result 1 with true, and no error value is set.
            return new CommonServiceResponse<bool> { Result = 1, Result_value = true };
        }

        public CommonServiceResponse<bool> VerifyResetPasswordToken(ResetPasswordViewModel _Request)
        {
            // Only the user name and code go to the DAL, and the request's other fields are not
            // read here.
            return _UserDAL.VerifyResetPasswordToken(_Request.UserName, _Request.VerificationToken);
        }

        public CommonServiceResponse<bool> ResetPassword(ResetPasswordViewModel _Request)
        {
            // The whole request goes through, and this layer adds no code check before it.
            return _UserDAL.ResetPassword(_Request);
        }

        /// <summary>
        /// Changing the password starts a new session, whose token is returned.
        /// </summary>
        public CommonServiceResponse<SignUpSignInResult> ChangePassword(ResetPasswordViewModel _Request, long UserId)
        {
            return _UserDAL.ChangePassword(_Request, UserId, NewAccessToken());
        }

        #endregion

        #region Profile

        public CommonServiceResponse<UserViewModel> GetUserProfileDetail(long UserId)
        {
            return _UserDAL.GetUserProfile(UserId);
        }

        public CommonServiceResponse<bool> UpdateUserProfileDetail(UserBasicInfoViewModel _Request, long UserId)
        {
            // The profile model goes through with the caller's id, and no token or code is made
            // for it.
            return _UserDAL.UpdateUserProfileDetail(_Request, UserId);
        }

        public CommonServiceResponse<UserViewModel> GetOtherUserProfile(ModuleIdRequestModel _Request, long UserId)
        {
            return _UserDAL.GetOtherUserProfile(_Request, UserId);
        }

        public CommonServiceResponse<bool> UpdateDeviceInfo(DeviceInfoViewModel _Request, long UserId)
        {
            return _UserDAL.UpdateDeviceInfo(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> SearchUser(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _UserDAL.SearchUser(_Request, UserId);
        }

        /// <summary>
        /// The other member of a beats exchange, looked up by _Request.UserId.
        /// </summary>
        public CommonServiceResponse<UserBasicInfoViewModel> GetUserInfoForBeatsExchange(BeatsExchangeUserDetailViewModel _Request, long UserId)
        {
            // The lookup uses _Request.UserId, not the caller's UserId, so a null _Request throws
            // here.
            CommonServiceResponse<UserBasicInfoViewModel> _Response = _UserDAL.GetUserInfoForBeatsExchange(_Request.UserId);
            // The DAL fills a UserViewModel, a type the contract's JSON serializer does not expect
            // here, so only the declared type's fields go back.
            UserBasicInfoViewModel _User = _Response.Result_value;
            // A null result is left as the DAL returned it.
            if (_User != null)
            {
                _Response.Result_value = new UserBasicInfoViewModel
                {
                    UserID = _User.UserID, UserName = _User.UserName, Salutation = _User.Salutation, FirstName = _User.FirstName, MiddleName = _User.MiddleName,
                    LastName = _User.LastName, Birthday = _User.Birthday, Gender = _User.Gender, PreferedLanguage = _User.PreferedLanguage
                };
            }
            return _Response;
        }

        /// <summary>
        /// The other member of a beats exchange, looked up by _Request.UserCode.
        /// </summary>
        public CommonServiceResponse<UserViewModel> GetUserInfoForBeatsExchangeByCode(BeatsExchangeUserDetailViewModel _Request, long UserId)
        {
            // Looked up by _Request.UserCode, and the caller's UserId is not handed on.
            return _UserDAL.GetUserInfoForBeatsExchangeByCode(_Request.UserCode);
        }

        #endregion

        #region Contacts

        public CommonServiceResponse<long> CreateEmailIdWithVerificationCode(UserEmailIdViewModel _Request, long UserId, string IPAddress)
        {
            // Made first so the stored and mailed codes agree.
            string _Code = NewVerificationCode();
            string _UserName;
            CommonServiceResponse<long> _Response = _UserDAL.CreateEmailIdWithVerificationCode(_Request, UserId, _Code, IPAddress, out _UserName);
            if (_Response.Result > 0)
            {
                // An e-mail contact's code goes to the new address itself, so the user name from
                // the DAL is not needed for it.
                SendCode(_Request.EmailAddress, "Your verification code", "The verification code for your e-mail address " + _Request.EmailAddress + " is " + _Code + ".");
            }
            return _Response;
        }

        /// <summary>
        /// There is no SMS gateway: the code for a new phone number is mailed to the user's own
        /// address (the user name).
        /// </summary>
        public CommonServiceResponse<long> CreatePhoneNumberWithVerificationCode(UserPhoneViewModel _Request, long UserId, string IPAddress)
        {
            string _Code = NewVerificationCode();
            string _UserName;
            // The user name the DAL hands back is where the phone code will be mailed.
            CommonServiceResponse<long> _Response = _UserDAL.CreatePhoneNumberWithVerificationCode(_Request, UserId, _Code, IPAddress, out _UserName);
            if (_Response.Result > 0)
            {
                // For example, country code "44" and number "555" appear as "44 555" in the text.
                SendCode(_UserName, "Your verification code", "The verification code for your phone number " + PhoneText(_Request.CountryCode, _Request.PhoneNumber) + " is " + _Code + ".");
            }
            return _Response;
        }

        public CommonServiceResponse<bool> VerifyEmailVerificationCode(VerificationViewModel _Request)
        {
            // The request carries both the code and the user id, and the type tells the DAL this
            // is an e-mail contact.
            return _UserDAL.VerifyUserContact(_Request.VerificationToken, _Request.UserId, (int)VerificationType.EmailVerification);
        }

        public CommonServiceResponse<bool> VerifyPhoneNumber(string VerificationToken, long UserId)
        {
            // Same DAL call as the e-mail check, but with the phone type.
            return _UserDAL.VerifyUserContact(VerificationToken, UserId, (int)VerificationType.PhoneVerification);
        }

        public CommonServiceResponse<bool> DeleteContactDetail(long ContactId, long UserId)
        {
            // Deletes one contact by its id, while DeleteContactsDetail below takes a request
            // model instead.
            return _UserDAL.DeleteContactDetail(ContactId, UserId);
        }

        public CommonServiceResponse<bool> SetPrimaryContactDetail(SetContactPrimaryViewModel _Request, long UserId)
        {
            // SetPrimaryContactDetail and DeleteContactsDetail take the same request model.
            return _UserDAL.SetPrimaryContactDetail(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteContactsDetail(SetContactPrimaryViewModel _Request, long UserId)
        {
            return _UserDAL.DeleteContactsDetail(_Request, UserId);
        }

        /// <summary>
        /// A new code for an unverified contact: an e-mail contact gets it at its own address, a
        /// phone contact through the user's address, as when it was added.
        /// </summary>
        public CommonServiceResponse<bool> ResendContactVerification(SetContactPrimaryViewModel _Request, long UserId)
        {
            string _Code = NewVerificationCode();
            string _CountryCode;
            string _ContactDetail;
            string _UserName;
            // The DAL hands back the stored contact, its country code and the user name, which
            // decide where the mail goes.
            CommonServiceResponse<bool> _Response = _UserDAL.RsendContactVerificationToken(_Request, UserId, _Code, out _CountryCode, out _ContactDetail, out _UserName);
            if (_Response.Result > 0)
            {
                // Any ContactType other than the phone value is treated as e-mail.
                if (_Request.ContactType == (int)VerificationType.PhoneVerification)
                {
                    SendCode(_UserName, "Your verification code", "The new verification code for your phone number " + PhoneText(_CountryCode, _ContactDetail) + " is " + _Code + ".");
                }
                else
                {
                    SendCode(_ContactDetail, "Your verification code", "The new verification code for your e-mail address " + _ContactDetail + " is " + _Code + ".");
                }
            }
            return _Response;
        }

        #endregion

        #region Locations

        public CommonServiceResponse<List<RegionViewModel>> GetRegionList()
        {
            // The only location call that takes no request and no user id.
            return _UserDAL.GetRegionList();
        }

        public CommonServiceResponse<List<CountryViewModel>> GetCountryList(FilterViewModel _Request, long UserId)
        {
            return _UserDAL.GetCountryList(_Request, UserId);
        }

        public CommonServiceResponse<List<StateViewModel>> GetStateList(FilterViewModel _Request, long UserId)
        {
            return _UserDAL.GetStateList(_Request, UserId);
        }

        public CommonServiceResponse<List<CityViewModel>> GetCityList(FilterViewModel _Request, long UserId)
        {
            return _UserDAL.GetCityList(_Request, UserId);
        }

        public CommonServiceResponse<long> AddUserLocation(UserLocationViewModel _Request, long UserId, string IPAddress)
        {
            // The IP address is handed on with the new location.
            return _UserDAL.AddUserLocation(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<List<UserLocationViewModel>> GetUserLocationList(long UserId)
        {
            return _UserDAL.GetUserLocationList(UserId);
        }

        public CommonServiceResponse<bool> DeleteUserLocation(long LocationId, long UserId)
        {
            return _UserDAL.DeleteUserLocation(LocationId, UserId);
        }

        #endregion

        #region Helpers

        private static string NewAccessToken()
        {
            // Format "N" gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// A random six-digit code, leading zeros kept.
        /// </summary>
        private static string NewVerificationCode()
        {
            byte[] _Bytes = new byte[4];
            // The using block disposes the generator once the four bytes are filled.
            using (RandomNumberGenerator _Random = RandomNumberGenerator.Create())
            {
                _Random.GetBytes(_Bytes);
            }
            // The four bytes make a uint up to 4294967295, and modulo 1000000 brings it to 0
            // through 999999. "D6" then pads it, so 1234567890 gives "567890" and 2000004321 gives
            // "004321".
            return (BitConverter.ToUInt32(_Bytes, 0) % 1000000).ToString("D6");
        }

        private static string PhoneText(string CountryCode, string PhoneNumber)
        {
            // A null or empty country code leaves the number alone.
            return String.IsNullOrEmpty(CountryCode) ? PhoneNumber : CountryCode + " " + PhoneNumber;
        }

        /// <summary>
        /// The code is the last number in the body, so a reader can pick it out. A failed mail is
        /// logged and does not undo the stored code; the user can ask for it again.
        /// </summary>
        private static void SendCode(string To, string Subject, string Body)
        {
            try
            {
                MailSender.Send(To, Subject, Body);
            }
            catch (Exception ex)
            {
                // The caller still gets the DAL's success response even when mailing fails.
                logger.Error(ex);
            }
        }

        private static CommonServiceResponse<T> Failure<T>(int ErrorCode, string ErrorText)
        {
            // Result 0 marks failure, and Result_value stays at T's default, such as false for
            // bool.
            return new CommonServiceResponse<T>
            {
                Result = 0,
                Error_value = new CommonCustomError { ErrorCode = ErrorCode, ErrorText = ErrorText }
            };
        }

        #endregion
    }
}
