/*
 * Wraps the account stored procedures for the service layer: sign-up and sign-in checks,
 * verification and reset tokens, access-token validation, profile reads and updates, contact and
 * location records, lookup lists, user search and device registration. Each public method stands
 * alone and no method here calls another, so there is no call order to keep; where a procedure has
 * outputs, the method builds ObjectParameter objects, calls the generated function on the shared
 * _dbContext, and reads the outputs or the returned rows afterwards. Many methods take a long
 * UserId, the same kind of value IsAuthenticationTokenValid returns as Result_value on success,
 * and UserSignUp writes the new id back into the object it was given. Profile rows carry
 * addresses, phone numbers, e-mail ids, bands and skills as XML text that GenericSerializer turns
 * into lists.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.ManageLocation;
using PrivoRo.Models.User;
using PrivoRo.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace PrivoRo.DataAccessLayer.User
{
    /// <summary>
    /// Data access for user accounts. Every method calls one stored procedure through a single
    /// Entity Framework context and maps its output parameters or rows into a view model. Methods
    /// returning CommonServiceResponse set Result to 1 on success, or to 0 with Error_value filled.
    /// Exceptions are caught and logged, and are usually reported as error code 101, so no database
    /// exception reaches the caller.
    /// </summary>
    public class UserDAL
    {
        /// <summary>
        /// Static, so every UserDAL instance writes through this one class logger; the methods log
        /// an Info line when called and hand any caught exception to Error.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This context is created once per UserDAL instance and shared by every call made on that
        /// instance. It is never disposed here.
        /// </summary>
        private PrivoRoEntities _dbContext;

        public UserDAL()
        {
            _dbContext = new PrivoRoEntities();
        }

        #region User SignUp

        /// <summary>
        /// User signup
        /// </summary>
        /// <param name="_UserInformation">_UserInformation</param>
        /// <returns>CommonServiceResponse with the sign up result</returns>
        public CommonServiceResponse<SignUpSignInResult> UserSignUp(UserBasicInfoViewModel _UserInformation, string AccessToken, string VerificationToken)
        {
            logger.Info("Data Access Layer: UserSignUp function called.");

            // Starts empty; each path below sets Result, and only the success path fills
            // Result_value.
            CommonServiceResponse<SignUpSignInResult> Response = new CommonServiceResponse<SignUpSignInResult>();

            try
            {
                // Entity Framework binds each ObjectParameter to the procedure output of the same
                // name and writes the value back into that object during the call, so these names
                // must match the procedure's parameter names.
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // A null or empty birthday is sent as null. Otherwise Convert.ToDateTime parses
                // with the current culture, and unparseable text throws a FormatException, which
                // ends in error 101.
                DateTime? _Birthday = null;
                if (!String.IsNullOrEmpty(_UserInformation.Birthday))
                {
                    _Birthday = Convert.ToDateTime(_UserInformation.Birthday);
                }

                // UserName and FirstName are trimmed, so they must not be null. A null value
                // throws and is reported as error 101. LastName is passed through untrimmed.
                _dbContext.USP_SignUpUser(_UserInformation.UserID, _UserInformation.UserName.Trim(), _UserInformation.FirstName.Trim(), _UserInformation.LastName, _UserInformation.Password, _Birthday, (int?)_UserInformation.Gender, _UserInformation.IPAddress, (int)_UserInformation.AccountType, _UserInformation.ServiceToken, AccessToken, VerificationToken, _UserInformation.FacebookId, Result, ErrorCode, ErrorText);

                // A positive Result is the new user id. Zero or below means the procedure refused
                // the sign-up, and its ErrorCode and ErrorText are passed on.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    // Result 1 is the success flag callers test; the new id travels back through
                    // the caller's object below, not through the response.
                    Response.Result = 1;
                    // This writes the new id back into the caller's object, so the caller can use
                    // it after this call returns.
                    _UserInformation.UserID = Convert.ToInt64(Result.Value);
                    // The token returned is the one the caller generated and passed in. It is not
                    // read back from the database.
                    Response.Result_value = new SignUpSignInResult
                        {
                            AuthenticationToken = AccessToken
                        };
                    // An empty error object is set on success, so callers can read Error_value
                    // without a null check.
                    Response.Error_value = new CommonCustomError();
                }
                else
                {
                    // Failure reported by the procedure: its ErrorCode is passed on unchanged, and
                    // a null ErrorText comes back as DBNull, which Convert.ToString turns into an
                    // empty string.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Result_value is left unassigned on this path, so callers must check Result
                // before reading it.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in SignUp, Please try later."
                };
                // The exception is logged after the response is filled; the caller receives only
                // the fixed text, never the exception message.
                logger.Error(ex);

            }

            return Response;
        }

        #endregion

        /// <summary>
        /// Is User Already Exist
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="AccountType"></param>
        /// <param name="FacebookId"></param>
        /// <param name="_UserId"></param>
        /// <param name="_UserAccountId"></param>
        /// <returns>int</returns>
        public int IsUserAlreadyExist(string UserName, UserAccountType AccountType, string FacebookId, out long _UserId, out long _UserAccountId, out string _AccessToken, out bool _IsTokenExpire)
        {
            logger.Info("Data Access Layer: IsUserAlreadyExist function called.");
            logger.Info(FacebookId);

            // The return value 1 means a user row was found; 0 covers both no match and an
            // exception, so the return value alone cannot tell those apart.
            Int32 Result = 0;
            // Out parameters must be assigned on every path, so they receive their empty defaults
            // before the try; these defaults are also what the caller sees when no account
            // matches.
            _UserId = 0;
            _UserAccountId = 0;
            _AccessToken = string.Empty;
            _IsTokenExpire = false;
            try
            {
                // All four are outputs of USP_VerifyUserExistence; FacebookId is passed untrimmed
                // while UserName is trimmed.
                ObjectParameter UserId = new ObjectParameter("UserId", typeof(long));
                ObjectParameter UserAccountId = new ObjectParameter("UserAccountId", typeof(long));
                ObjectParameter AccessToken = new ObjectParameter("AccessToken", typeof(string));
                ObjectParameter IsAccessTokenExpire = new ObjectParameter("IsAccessTokenExpire", typeof(bool));

                // A null UserName throws here. The catch below reports that as "user does not
                // exist".
                _dbContext.USP_VerifyUserExistence(UserName.Trim(), (int)AccountType, FacebookId, UserId, UserAccountId, AccessToken, IsAccessTokenExpire);

                // Example: UserId 42 with UserAccountId 0 returns 1, with _UserId 42,
                // _UserAccountId 0, an empty token and _IsTokenExpire false.
                if (Convert.ToInt64(UserId.Value) > 0)
                {
                    Result = 1;
                    _UserId = Convert.ToInt64(UserId.Value);

                    // A user can exist without a matching account for this account type. In
                    // that case only _UserId is set.
                    if (Convert.ToInt64(UserAccountId.Value) > 0)
                    {
                        // The token and its expiry flag are read only here, when both a user and
                        // an account of this type exist; this method does not act on the expiry
                        // flag itself.
                        _UserAccountId = Convert.ToInt64(UserAccountId.Value);
                        _AccessToken = Convert.ToString(AccessToken.Value);
                        _IsTokenExpire = Convert.ToBoolean(IsAccessTokenExpire.Value);
                    }
                    else
                    {
                        _UserAccountId = 0;
                    }
                }
                else
                {
                    Result = 0;
                    _UserId = 0;
                    _UserAccountId = 0;
                }
            }
            catch (Exception ex)
            {
                // An exception resets the return value and both ids to zero, giving the same
                // result as no match.
                Result = 0;
                _UserId = 0;
                _UserAccountId = 0;
                logger.Error(ex);
            }
            return Result;
        }

        /// <summary>
        /// Logout User
        /// </summary>
        /// <param name="AccessToken"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> LogOutUser(string AccessToken)
        {
            logger.Info("Data Access Layer: LogOutUser function called.");

            // Result_value is set to true only on success; on the failure paths it is not
            // assigned.
            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));

                // The session is named only by the access token, which is passed as received with
                // no trimming or null check here.
                _dbContext.USP_SignOutUser(AccessToken, Result);

                // Only a positive Result counts as a logout. Zero or below gives a fixed 101,
                // because this procedure returns no error text.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in logout user."
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception and a non-positive Result produce the same 101 response, so only
                // this log entry shows which happened.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in logout user."
                };
            }
            return Response;
        }

        /// <summary>
        /// Delete Account
        /// </summary>
        /// <param name="AccessToken"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteAccount(string AccessToken)
        {
            logger.Info("Data Access Layer: DeleteAccount function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));

                // As with logout, the account is chosen only by the access token; no user id is
                // passed to the procedure.
                _dbContext.USP_DeleteAccount(AccessToken, Result);

                // Only a positive Result counts as deleted. Every failure is reported as 101.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    // This branch and the catch build identical responses; the logged exception is
                    // the only difference between them.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in Delete Account."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in Delete Account."
                };
            }
            return Response;
        }


        #region Sign up verification

        /// <summary>
        /// SignupVerification
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> SignupVerification(VerificationViewModel _Request)
        {
            logger.Info("Data Access Layer: SignupVerification function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // Result is declared long here, while the failure branch reads it with
                // Convert.ToInt32, so a code outside the int range throws and is reported as 101.
                ObjectParameter AccessToken = new ObjectParameter("AccessToken", typeof(string));
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // UserId and VerificationToken come straight from the request; the access token
                // the procedure returns is only tested below and is not handed to the caller.
                _dbContext.USP_VerifyUserVerifcationCode(_Request.UserId, _Request.VerificationToken, AccessToken, Result, ErrorText);

                // Success depends on the returned access token, not on Result. A null token comes
                // back as DBNull, which Convert.ToString turns into "", so it counts as a failure.
                // On failure, Result carries the error code.
                if (Convert.ToString(AccessToken.Value) != "")
                {
                    Response.Result = 1;
                    // True is the whole success payload; neither the token nor the user id is
                    // returned.
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(Result.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // The exception text stays in the log; the caller gets 101 with a fixed message.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in signup verification."
                };
            }
            return Response;
        }

        #endregion

        #region Get user password

        /// <summary>
        /// ResendSignupVerificationToken
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns>CommonServiceResponse with the token id</returns>
        public CommonServiceResponse<long> ResendSignupVerificationToken(UserBasicInfoViewModel _Request, string Token)
        {
            logger.Info("Data Access Layer: ResendSignupVerificationToken function called.");

            CommonServiceResponse<long> Response = new CommonServiceResponse<long>();

            try
            {
                // Result carries the id returned on success; ErrorCode and ErrorText are read only
                // when Result is not positive.
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The resend type is always sign-up verification here, whatever the account type.
                _dbContext.USP_ResendVerificationToken(_Request.UserName, (int)_Request.AccountType, (int)ResendVerificationType.SignUpVerification, Token, Result, ErrorCode, ErrorText);
                // Reached only when the procedure call did not throw; it marks that point in the
                // info log.
                logger.Info("1");
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    // A positive Result is logged and then returned as Result_value.
                    logger.Info("Response: " + Result.Value.ToString());
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(Result.Value);
                }
                else
                {
                    // Result and ErrorText are joined with no separator, so a Result of -1 and the
                    // text "abc" log as "-1abc".
                    logger.Error(Result.Value.ToString() + ErrorText.Value.ToString());
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in creating signup verification token."
                };
            }
            return Response;
        }

        /// <summary>
        /// GetUserBasicDetails
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="AccountType"></param>
        /// <returns>UserBasicInfoViewModel</returns>
        public UserBasicInfoViewModel GetUserBasicDetails(string UserName, int AccountType)
        {
            logger.Info("Data Access Layer: GetUserPassword function called.");

            // No response wrapper: a missing user and a caught exception both return this model
            // with its properties at their defaults, so callers detect a miss by UserID still
            // being at its default.
            UserBasicInfoViewModel Response = new UserBasicInfoViewModel();

            try
            {
                // UserName is passed untrimmed here, unlike IsUserAlreadyExist; FirstOrDefault
                // keeps the first row and ignores any others.
                var _cumUser = _dbContext.USP_GetUserBasicDetails(UserName, AccountType).FirstOrDefault();

                if (_cumUser != null)
                {
                    Response.UserID = _cumUser.UserId;
                    Response.UserName = _cumUser.UserName;
                    // The stored password value is copied into the model exactly as the procedure
                    // returns it.
                    Response.Password = _cumUser.Password;
                    // A null IsDeleted becomes 0, the same value IsAuthenticationTokenValid treats
                    // as not deleted.
                    Response.Deleted = Convert.ToInt32(_cumUser.IsDeleted);

                    // A ServiceTypeId outside these four values leaves AccountType at its default.
                    if (_cumUser.ServiceTypeId == (int)UserAccountType.Email)
                    {
                        Response.AccountType = UserAccountType.Email;
                    }
                    else if (_cumUser.ServiceTypeId == (int)UserAccountType.Facebook)
                    {
                        Response.AccountType = UserAccountType.Facebook;
                    }
                    else if (_cumUser.ServiceTypeId == (int)UserAccountType.Noida)
                    {
                        Response.AccountType = UserAccountType.Noida;
                    }
                    else if (_cumUser.ServiceTypeId == (int)UserAccountType.Twitter)
                    {
                        Response.AccountType = UserAccountType.Twitter;
                    }
                    // A null IsAccountVerified becomes false.
                    Response.IsAccountVerified = Convert.ToBoolean(_cumUser.IsAccountVerified);
                }
            }
            catch (Exception ex)
            {
                // Properties assigned before the exception keep their values, so the returned
                // model can be partly filled with no error object to say so.
                logger.Error(ex);
            }

            return Response;
        }
        #endregion

        #region Verify username

        /// <summary>
        /// GetAuthenticationToken
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="AccountType"></param>
        /// <param name="NewAccessToken"></param>
        /// <returns></returns>
        public CommonServiceResponse<SignUpSignInResult> GetAuthenticationToken(long UserId, UserAccountType AccountType, string NewAccessToken)
        {
            CommonServiceResponse<SignUpSignInResult> Response = new CommonServiceResponse<SignUpSignInResult>();

            logger.Info("Data Access Layer: GetAuthenticationToken function called.");

            try
            {
                // The only output; the token handed back to the caller is read from it, not copied
                // from NewAccessToken.
                ObjectParameter AuthenticationToken = new ObjectParameter("AuthenticationToken", typeof(string));

                // The procedure's return value is only logged on failure. Success depends solely
                // on the AuthenticationToken output being non-empty.
                var Result = _dbContext.USP_GetAuthenticationToken(UserId, (int)AccountType, NewAccessToken, AuthenticationToken);

                // The same empty-string test as SignupVerification, so a null output counts as
                // failure.
                if (Convert.ToString(AuthenticationToken.Value) != "")
                {
                    Response.Result = 1;
                    // ExpiryDate is stamped with the server's local time at this call, not with an
                    // expiry read from the database.
                    Response.Result_value = new SignUpSignInResult
                    {
                        AuthenticationToken = Convert.ToString(AuthenticationToken.Value),
                        ExpiryDate = DateTime.Now
                    };
                }
                else
                {
                    // Both the procedure's return value and the ObjectParameter object are written
                    // to the error log.
                    logger.Error(Result);
                    logger.Error(AuthenticationToken);
                    // A failed lookup and an exception share code 101 and the same text.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error occurred in signin."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error occurred in signin."
                };

            }

            return Response;
        }
        #endregion

        #region Validate Auth Token

        /// <summary>
        /// IsAuthenticationTokenValid
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> IsAuthenticationTokenValid(string Token)
        {
            logger.Info("Data Access Layer: IsAuthenticationTokenValid function called.");

            CommonServiceResponse<long> Response = new CommonServiceResponse<long>();
            try
            {
                // Locals hold the row's values so the checks below read plain types instead of
                // nullable columns.
                Int64 _UserId = 0;
                bool _IsTokenExpire = false;
                int _IsDeleted = 0;
                // This starting value is always overwritten when a row comes back, and it is not
                // read otherwise.
                bool _IsAccountVerified = true;
                // Nullable columns are read through Convert. A null IsAccountVerified becomes
                // false and is reported as an unverified account (112). A null IsDeleted becomes
                // 0, which means not deleted.
                var UserResponse = _dbContext.USP_ValidateAuthenticationToken(Token).FirstOrDefault();
                if (UserResponse != null)
                {
                    // Only the first row is used; FirstOrDefault ignores any others.
                    _UserId = UserResponse.UserId;
                    _IsTokenExpire = Convert.ToBoolean(UserResponse.IsAccessTokenExpire);
                    _IsDeleted = Convert.ToInt32(UserResponse.IsDeleted);
                    _IsAccountVerified = Convert.ToBoolean(UserResponse.IsAccountVerified);

                    if (_UserId > 0)
                    {
                        // The checks run in a fixed order: expired (113), then deactivated (111),
                        // then unverified (112). A token that is both expired and on a deleted
                        // account reports 113. Reordering the checks changes which code clients
                        // see.
                        if (_IsTokenExpire)
                        {
                            Response.Result = 0;
                            Response.Error_value = new CommonCustomError
                            {
                                ErrorCode = 113,
                                ErrorText = "Token expired."
                            };
                            // Each failed check returns at once, so one call reports at most one
                            // error.
                            return Response;
                        }
                        else if (_IsDeleted == 1)
                        {
                            Response.Result = 0;
                            Response.Error_value = new CommonCustomError
                            {
                                ErrorCode = 111,
                                ErrorText = "User account deactivated."
                            };
                            return Response;
                        }
                        else if (!_IsAccountVerified)
                        {
                            Response.Result = 0;
                            Response.Error_value = new CommonCustomError
                            {
                                ErrorCode = 112,
                                ErrorText = "User account is not verified yet."
                            };
                            return Response;
                        }
                        // All three checks passed; the user id becomes Result_value. Example: a
                        // row with UserId 7, not expired, IsDeleted 0 and verified yields Result 1
                        // and Result_value 7.
                        Response.Result = 1;
                        Response.Result_value = _UserId;
                    }
                    else
                    {
                        // A row with a non-positive UserId is treated the same as no row: invalid
                        // token, 103.
                        Response.Result = 0;
                        Response.Error_value = new CommonCustomError
                        {
                            ErrorCode = 103,
                            ErrorText = "Invalid authentication token."
                        };
                        return Response;
                    }

                }
                else
                {
                    // No row for the token gives code 103, the same as a row whose UserId is not
                    // positive.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 103,
                        ErrorText = "Invalid authentication token."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // Code 101 is kept apart from 103, so a database failure is not reported as an
                // invalid token.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in validating the token."
                };
            }
            return Response;
        }

        #endregion

        #region Verify username

        /// <summary>
        /// // Verify username and account type
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public UserBasicInfoViewModel VerifyUserDetails(UserVerificationViewModel _Request)
        {
            logger.Info("Data Access Layer: VerifyUserDetails function called.");

            // Returns the model directly, as GetUserBasicDetails does, but without the password
            // and through USP_VerifyUserName.
            UserBasicInfoViewModel Response = new UserBasicInfoViewModel();

            try
            {
                // UserName goes to the procedure untrimmed, and only the first row is used.
                var _cumUserResult = _dbContext.USP_VerifyUserName(_Request.UserName, (int)_Request.AccountType).FirstOrDefault();

                if (_cumUserResult != null)
                {
                    // Convert.ToInt64 means a null UserId column gives 0.
                    Response.UserID = Convert.ToInt64(_cumUserResult.UserId);
                    Response.UserName = _cumUserResult.UserName;

                    // This result names the column ServiceType rather than ServiceTypeId; values
                    // other than the four listed leave AccountType at its default.
                    if (_cumUserResult.ServiceType == (int)UserAccountType.Email)
                    {
                        Response.AccountType = UserAccountType.Email;
                    }
                    else if (_cumUserResult.ServiceType == (int)UserAccountType.Facebook)
                    {
                        Response.AccountType = UserAccountType.Facebook;
                    }
                    else if (_cumUserResult.ServiceType == (int)UserAccountType.Noida)
                    {
                        Response.AccountType = UserAccountType.Noida;
                    }
                    else if (_cumUserResult.ServiceType == (int)UserAccountType.Twitter)
                    {
                        Response.AccountType = UserAccountType.Twitter;
                    }
                    Response.IsAccountVerified = Convert.ToBoolean(_cumUserResult.IsAccountVerified);

                    // A null IsDeleted becomes 0.
                    Response.Deleted = Convert.ToInt32(_cumUserResult.IsDeleted);

                }

            }
            catch (Exception ex)
            {
                // On exception the partly filled model is returned, with no error object.
                logger.Error(ex);
            }

            return Response;
        }

        #endregion

        #region Verification Token

        /// <summary>
        /// CreateVerificationToken
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="AccountTypeId"></param>
        /// <param name="VerificationType"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public bool CreateVerificationToken(long UserId, int? AccountTypeId, int? VerificationType, string Token)
        {
            logger.Info("Data Access Layer: CreateVerificationToken function called.");

            bool Response = false;

            // AccountTypeId and VerificationType are nullable and are passed to the procedure
            // unchanged; this method does not check them.
            try
            {
                // The last parameter of the procedure is always passed as null.
                var _Response = _dbContext.USP_InsertVerificationToken(UserId, AccountTypeId, VerificationType, Token, null);

                // Only a return value of exactly 1 counts as created. Any other value, and any
                // exception, yields false.
                if (_Response == 1)
                {
                    Response = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            return Response;
        }

        /// <summary>
        /// VerifyResetPasswordToken
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> VerifyResetPasswordToken(string UserName, string Token)
        {
            logger.Info("Data Access Layer: VerifyResetPasswordToken function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // UserId is an output the procedure fills, but only Result and ErrorText decide
                // the response.
                ObjectParameter UserId = new ObjectParameter("UserId", typeof(long));
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The token is checked together with UserName, both passed exactly as received.
                _dbContext.USP_VerifyResetPasswordToken(UserName, Token, UserId, Result, ErrorText);

                // Only exactly 1 counts as verified. Any other Result value is passed on as the
                // error code, together with the procedure's text.
                if (Convert.ToInt32(Result.Value) == 1)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    // Result itself becomes the error code here, with the procedure's text as the
                    // message.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(Result.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in token verification."
                };
            }
            return Response;
        }

        #endregion

        #region Reset Password

        /// <summary>
        /// ResetPassword
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> ResetPassword(ResetPasswordViewModel _Request)
        {
            logger.Info("Data Access Layer: ResetPassword function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // No separate ErrorCode output: Result carries either success or the error code.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The user is found by UserName alone; no token or user id goes to the procedure,
                // and the password is passed on exactly as it arrives in the request.
                _dbContext.USP_ResetUserPassword(_Request.UserName, _Request.Password, Result, ErrorText);

                // Only exactly 1 counts as success. Other Result values become the error code.
                if (Convert.ToInt32(Result.Value) == 1)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(Result.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception ends here and gets 101 with a fixed text, whatever the
                // stage of the call.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error occurred in reset the password.."
                };
            }
            return Response;
        }

        /// <summary>
        /// ChangePassword
        /// </summary>
        /// <param name="_Request"></param>
        /// <returns></returns>
        public CommonServiceResponse<SignUpSignInResult> ChangePassword(ResetPasswordViewModel _Request, long UserId, string AccessToken)
        {
            logger.Info("Data Access Layer: ChangePassword function called.");

            CommonServiceResponse<SignUpSignInResult> Response = new CommonServiceResponse<SignUpSignInResult>();

            try
            {
                // As in ResetPassword, Result doubles as the error code and ErrorText is the only
                // other output.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // UserId, the new password from the request and the caller's access token all go
                // to the procedure.
                _dbContext.USP_ChangePassword(UserId, _Request.Password, AccessToken, Result, ErrorText);

                // Only exactly 1 counts as success. On success the caller's access token is echoed
                // back unchanged.
                if (Convert.ToInt32(Result.Value) == 1)
                {
                    Response.Result = 1;
                    // Only AuthenticationToken is set; ExpiryDate stays at its default, unlike
                    // GetAuthenticationToken, which stamps the current time.
                    Response.Result_value = new SignUpSignInResult();
                    Response.Result_value.AuthenticationToken = AccessToken;
                }
                else
                {
                    // Result becomes the error code, together with the procedure's text.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(Result.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // The message shared with ResetPassword means the caller cannot tell the two
                // methods' exceptions apart by text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error occurred in reset the password.."
                };
            }
            return Response;
        }

        #endregion

        #region Get User Profile

        /// <summary>
        /// GetUserProfile
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<UserViewModel> GetUserProfile(long UserId)
        {
            logger.Info("Data Access Layer: GetUserProfile function called.");

            CommonServiceResponse<UserViewModel> Response = new CommonServiceResponse<UserViewModel>();

            try
            {
                // Only the first row of the procedure's result is used.
                var _user = _dbContext.USP_GetUserProfileDetail(UserId).FirstOrDefault();
                // Created before the null check, so a row with a non-positive UserId still returns
                // this empty model.
                var result = new UserViewModel();
                if (_user != null)
                {
                    // A row with UserId 0 or below skips every mapping below yet still reaches the
                    // success branch, giving Result 1 with an empty UserViewModel.
                    if (_user.UserId > 0)
                    {
                        result.UserID = _user.UserId;
                        result.UserName = _user.UserName;
                        // The name fields are copied as is, so null columns stay null.
                        result.Salutation = _user.Salutation;
                        result.FirstName = _user.FirstName;
                        result.MiddleName = _user.MiddleName;
                        result.LastName = _user.LastName;

                        // Gender values other than these three leave result.Gender at its default.
                        if (_user.Gender != null)
                        {
                            if (_user.Gender == (int)Gender.Male)
                            {
                                result.Gender = Gender.Male;
                            }
                            else if (_user.Gender == (int)Gender.Female)
                            {
                                result.Gender = Gender.Female;
                            }
                            else if (_user.Gender == (int)Gender.Other)
                            {
                                result.Gender = Gender.Other;
                            }
                        }

                        if (_user.Birthday != null)
                        {
                            // The "/" in this format is the culture's date separator. Under the
                            // invariant culture, 5 March 1990 becomes "03/05/1990", but cultures
                            // with another separator print it instead.
                            result.Birthday = Convert.ToDateTime(_user.Birthday).ToString("MM/dd/yyyy");
                        }

                        // PreferedLanguage is copied without conversion; a null stays null.
                        result.PreferedLanguage = _user.PreferedLanguage;

                        // Convert.ToString turns a null URL into an empty string, unlike the name
                        // fields above.
                        result.ProfilePic = Convert.ToString(_user.ProfilePicURL);
                        result.ProfilePic_T = Convert.ToString(_user.ThumbnailProfilePicURL);
                        // The picture timestamp and the created and modified dates are copied as
                        // values and are not formatted as Birthday is.
                        result.ProfilePicUpdatedDate = _user.ProfilePicLastChanged;

                        result.CreatedDate = _user.CreatedDate;
                        result.ModifiedDate = _user.ModifiedDate;

                        // A null UserCode becomes 0.
                        result.UserCode = Convert.ToInt64(_user.UserCode);

                        // The Description column is exposed as Brief.
                        result.Brief = Convert.ToString(_user.Description);

                        List<UserLocationViewModel> location = new List<UserLocationViewModel>();
                        // Address, phone and e-mail lists arrive as XML strings. A null or empty
                        // string gives an empty list rather than null. Malformed XML throws, and
                        // the whole call fails with 101.
                        if (!string.IsNullOrEmpty(_user.UserAddress))
                        {
                            location = GenericSerializer.XMLDeserializer<List<UserLocationViewModel>>(Convert.ToString(_user.UserAddress));
                        }
                        result.AddressList = location;

                        List<UserPhoneViewModel> PhoneList = new List<UserPhoneViewModel>();
                        if (!string.IsNullOrEmpty(_user.PhoneNumbers))
                        {
                            PhoneList = GenericSerializer.XMLDeserializer<List<UserPhoneViewModel>>(Convert.ToString(_user.PhoneNumbers));
                        }
                        result.PhoneList = PhoneList;

                        List<UserEmailIdViewModel> EmailList = new List<UserEmailIdViewModel>();
                        if (!string.IsNullOrEmpty(_user.EmailIds))
                        {
                            EmailList = GenericSerializer.XMLDeserializer<List<UserEmailIdViewModel>>(Convert.ToString(_user.EmailIds));
                        }
                        result.EmailList = EmailList;

                        // Convert maps null count and rating columns to 0.
                        result.ForSaleCount = Convert.ToInt32(_user.ForSaleCount);
                        result.BandCount = Convert.ToInt32(_user.BandCount);
                        result.SpaceCount = Convert.ToInt32(_user.SpaceCount);
                        // LearnCount is the sum of teaching and learning lessons; for example, 3
                        // taught plus 2 learned gives 5.
                        result.LearnCount = Convert.ToInt32(_user.TeachingLessonCount) + Convert.ToInt32(_user.LearningLessonCount);
                        result.ReadCount = Convert.ToInt32(_user.ReadCount);

                        // Convert.ToSingle narrows each rating to float, so a rating stored with
                        // many decimal places is rounded, for example 4.123456789 becomes about
                        // 4.123457.
                        result.ForSaleRating = Convert.ToSingle(_user.ForSaleRating);
                        result.BandRating = Convert.ToSingle(_user.BandRating);
                        result.SpaceRating = Convert.ToSingle(_user.SpaceRating);
                        result.LearnTeachingRating = Convert.ToSingle(_user.TeachingLessonRating);
                        result.LearnLearningRating = Convert.ToSingle(_user.LearningLessonRating);
                        result.ReadRating = Convert.ToSingle(_user.ReadRating);
                        result.UserOverallRating = Convert.ToSingle(_user.UserOverAllRating);

                        result.PlayCount = Convert.ToInt32(_user.PlayCount);
                        result.PlayRating = Convert.ToSingle(_user.PlayRating);

                        // A null ProducerId becomes 0.
                        result.ProducerId = Convert.ToInt64(_user.ProducerId);
                        result.RecordRating = Convert.ToSingle(_user.RecordRating);
                        // Unlike the lists above, these two stay unset when the column is empty.
                        if (!string.IsNullOrEmpty(_user.UserBandList))
                        {
                            // These two lists are deserialized straight from the column text,
                            // without the Convert.ToString the lists above go through.
                            result.UserBandList = GenericSerializer.XMLDeserializer<List<Models.Patronage.UserBandViewModel>>(_user.UserBandList);
                        }
                        if (!string.IsNullOrEmpty(_user.SkillMaster))
                        {
                            result.SkillMaster = GenericSerializer.XMLDeserializer<List<Models.Patronage.ArtistSkillViewModel>>(_user.SkillMaster);
                        }

                    }
                    // Any returned row counts as success, whether or not it was mapped.
                    Response.Result = 1;
                    Response.Result_value = result;
                }
                else
                {
                    // No row gives 112, the same number IsAuthenticationTokenValid uses for an
                    // unverified account, so its meaning depends on which method returned it.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 112,
                        ErrorText = "User profile details not found."
                    };
                }
            }
            catch (Exception ex)
            {
                // The partly built result is dropped; Result_value is not assigned on this path.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching user profile."
                };
                logger.Error(ex);
            }
            return Response;
        }

        /// <summary>
        /// UpdateUserProfileDetail
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> UpdateUserProfileDetail(UserBasicInfoViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserProfile function called.");

            // Result_value becomes true only when the procedure reports a positive Result.
            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            // Salutation, the name fields, PreferedLanguage and Brief are sent untrimmed and
            // unchecked, so null values reach the procedure unchanged, unlike UserName and
            // FirstName in UserSignUp.
            try
            {
                // Result is read as long, while ErrorCode and ErrorText are passed on only when
                // Result is not positive.
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                DateTime? _Birthday = null;
                if (!String.IsNullOrEmpty(_Request.Birthday))
                {
                    _Birthday = Convert.ToDateTime(_Request.Birthday);
                }

                // The birthday is handled as in sign-up: empty becomes null, and unparseable text
                // ends in 101.
                _dbContext.USP_UpdateUserProfileDetail(UserId, _Request.Salutation, _Request.FirstName, _Request.MiddleName, _Request.LastName, _Birthday, (int?)_Request.Gender, _Request.PreferedLanguage, _Request.Brief, Result, ErrorCode, ErrorText);

                // A positive Result means the update was applied. Otherwise the procedure's
                // ErrorCode and ErrorText are passed on.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    // True is the only payload; the updated profile is not read back.
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A bad birthday string and a database exception both end here with 101.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating user profile."
                };
                logger.Error(ex);
            }
            return Response;
        }

        /// <summary>
        /// GetOtherUserProfile
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<UserViewModel> GetOtherUserProfile(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetOtherUserProfile function called.");

            CommonServiceResponse<UserViewModel> Response = new CommonServiceResponse<UserViewModel>();

            try
            {
                // The row is looked up from UserId together with the request's ModuleId, and only
                // the first row is used.
                var _user = _dbContext.USP_GetOtherUserProfileDetail(UserId, _Request.ModuleId).FirstOrDefault();
                var result = new UserViewModel();
                if (_user != null)
                {
                    // Maps the same fields as GetUserProfile except UserBandList and SkillMaster,
                    // which stay unset here.
                    if (_user.UserId > 0)
                    {
                        result.UserID = _user.UserId;
                        result.UserName = _user.UserName;
                        result.Salutation = _user.Salutation;
                        result.FirstName = _user.FirstName;
                        result.MiddleName = _user.MiddleName;
                        result.LastName = _user.LastName;

                        // Gender values outside the three known members leave the default, as in
                        // GetUserProfile.
                        if (_user.Gender != null)
                        {
                            if (_user.Gender == (int)Gender.Male)
                            {
                                result.Gender = Gender.Male;
                            }
                            else if (_user.Gender == (int)Gender.Female)
                            {
                                result.Gender = Gender.Female;
                            }
                            else if (_user.Gender == (int)Gender.Other)
                            {
                                result.Gender = Gender.Other;
                            }
                        }

                        if (_user.Birthday != null)
                        {
                            // Same MM/dd/yyyy output as GetUserProfile, with the culture's date
                            // separator.
                            result.Birthday = Convert.ToDateTime(_user.Birthday).ToString("MM/dd/yyyy");
                        }

                        result.PreferedLanguage = _user.PreferedLanguage;

                        result.ProfilePic = Convert.ToString(_user.ProfilePicURL);
                        result.ProfilePic_T = Convert.ToString(_user.ThumbnailProfilePicURL);
                        result.ProfilePicUpdatedDate = _user.ProfilePicLastChanged;

                        result.CreatedDate = _user.CreatedDate;
                        result.ModifiedDate = _user.ModifiedDate;

                        result.UserCode = Convert.ToInt64(_user.UserCode);

                        result.Brief = Convert.ToString(_user.Description);

                        List<UserLocationViewModel> location = new List<UserLocationViewModel>();
                        // An empty or null XML column gives an empty list; malformed XML throws
                        // into the catch below.
                        if (!string.IsNullOrEmpty(_user.UserAddress))
                        {
                            location = GenericSerializer.XMLDeserializer<List<UserLocationViewModel>>(Convert.ToString(_user.UserAddress));
                        }
                        result.AddressList = location;

                        List<UserPhoneViewModel> PhoneList = new List<UserPhoneViewModel>();
                        if (!string.IsNullOrEmpty(_user.PhoneNumbers))
                        {
                            PhoneList = GenericSerializer.XMLDeserializer<List<UserPhoneViewModel>>(Convert.ToString(_user.PhoneNumbers));
                        }
                        result.PhoneList = PhoneList;

                        List<UserEmailIdViewModel> EmailList = new List<UserEmailIdViewModel>();
                        if (!string.IsNullOrEmpty(_user.EmailIds))
                        {
                            EmailList = GenericSerializer.XMLDeserializer<List<UserEmailIdViewModel>>(Convert.ToString(_user.EmailIds));
                        }
                        result.EmailList = EmailList;

                        result.ForSaleCount = Convert.ToInt32(_user.ForSaleCount);
                        result.BandCount = Convert.ToInt32(_user.BandCount);
                        result.SpaceCount = Convert.ToInt32(_user.SpaceCount);
                        // For example, 0 teaching and 4 learning lessons give a LearnCount of 4.
                        result.LearnCount = Convert.ToInt32(_user.TeachingLessonCount) + Convert.ToInt32(_user.LearningLessonCount);
                        result.ReadCount = Convert.ToInt32(_user.ReadCount);

                        result.ForSaleRating = Convert.ToSingle(_user.ForSaleRating);
                        result.BandRating = Convert.ToSingle(_user.BandRating);
                        result.SpaceRating = Convert.ToSingle(_user.SpaceRating);
                        result.LearnTeachingRating = Convert.ToSingle(_user.TeachingLessonRating);
                        result.LearnLearningRating = Convert.ToSingle(_user.LearningLessonRating);
                        result.ReadRating = Convert.ToSingle(_user.ReadRating);
                        result.UserOverallRating = Convert.ToSingle(_user.UserOverAllRating);

                        result.PlayCount = Convert.ToInt32(_user.PlayCount);
                        result.PlayRating = Convert.ToSingle(_user.PlayRating);
                        result.ProducerId = Convert.ToInt64(_user.ProducerId);
                        result.RecordRating = Convert.ToSingle(_user.RecordRating);
                    }
                    // A row with a non-positive UserId still returns Result 1 with an empty model.
                    Response.Result = 1;
                    Response.Result_value = result;
                }
                else
                {
                    // In this method, only the case of no row at all is reported as 112.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 112,
                        ErrorText = "User profile details not found."
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception discards the whole profile, including lists already deserialized.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching user profile."
                };
                logger.Error(ex);
            }
            return Response;
        }

        #endregion

        #region Contact Methods

        /// <summary>
        /// CreateEmailIdWithVerificationCode
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> CreateEmailIdWithVerificationCode(UserEmailIdViewModel _Request, long UserId, string Token, string IPAddress, out string _UserName)
        {
            logger.Info("Data Access Layer: CreateEmailIdWithVerificationCode function called.");
            // Set first because out parameters must be assigned on every path; it stays empty
            // unless the insert succeeds.
            _UserName = String.Empty;

            CommonServiceResponse<long> Response = new CommonServiceResponse<long>();

            try
            {
                // A positive Result is the new contact's id; UserName is an extra output handed
                // back through _UserName.
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                ObjectParameter UserName = new ObjectParameter("UserName", typeof(string));

                // E-mail contacts have no country code, so null is passed where phone contacts
                // pass one.
                _dbContext.USP_InsertUserContactDetail(UserId, _Request.EmailAddress, (int)VerificationType.EmailVerification, null, _Request.IsPrimary, Token, IPAddress, Result, UserName, ErrorCode, ErrorText);

                // A positive Result means the contact was added, and its value becomes
                // Result_value.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    _UserName = Convert.ToString(UserName.Value);
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(Result.Value);
                }
                else
                {
                    // The procedure's ErrorCode output, not Result, is the code passed on.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // The out value stays empty when an exception occurs.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding email id."
                };
            }

            return Response;
        }

        /// <summary>
        /// CreatePhoneNumberWithVerificationCode
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> CreatePhoneNumberWithVerificationCode(UserPhoneViewModel _Request, long UserId, string Token, string IPAddress, out string _UserName)
        {
            logger.Info("Data Access Layer: CreatePhoneNumberWithVerificationCode function called.");
            // Cleared up front for the same out-parameter rule; filled only on success.
            _UserName = String.Empty;

            CommonServiceResponse<long> Response = new CommonServiceResponse<long>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                ObjectParameter UserName = new ObjectParameter("UserName", typeof(string));

                // The same procedure as for e-mail is used here, told apart by the verification
                // type, with the country code included.
                _dbContext.USP_InsertUserContactDetail(UserId, _Request.PhoneNumber, (int)VerificationType.PhoneVerification, _Request.CountryCode, _Request.IsPrimary, Token, IPAddress, Result, UserName, ErrorCode, ErrorText);

                // The same success test as the e-mail method, reading Result as long here.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    // The user name output is handed back only when the insert succeeded.
                    _UserName = Convert.ToString(UserName.Value);
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(Result.Value);
                }
                else
                {
                    // The procedure's ErrorCode and ErrorText are passed on unchanged.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding phone number."
                };
            }
            return Response;
        }

        /// <summary>
        /// VerifyUserContact
        /// </summary>
        /// <param name="_Token"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> VerifyUserContact(string _Token, long UserId, int _VerificationType)
        {
            logger.Info("Data Access Layer: VerifyUserContact function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // There is no ErrorCode output here, so Result doubles as the code on failure.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The verification type arrives from the caller as an int and is passed through
                // without being checked against the enum.
                _dbContext.USP_VerifyContactVerifcationCode(UserId, _Token, _VerificationType, Result, ErrorText);

                // Only exactly 1 means verified. Any other Result value becomes the error code.
                if (Convert.ToInt32(Result.Value) == 1) // verified
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(Result.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with a fixed text, shared with
                // VerifyResetPasswordToken.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in token verification."
                };
            }

            return Response;
        }

        /// <summary>
        /// DeleteContactDetail
        /// </summary>
        /// <param name="ContactId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteContactDetail(long ContactId, long UserId)
        {
            logger.Info("Data Access Layer: DeleteContactDetail function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // ErrorCode is bound as an output, but the failure branch below does not read it.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // UserId comes before ContactId in the procedure's argument order, the reverse of
                // this method's parameters.
                _dbContext.USP_DeleteUserContactDetail(UserId, ContactId, Result, ErrorCode, ErrorText);

                // A positive Result means the contact was removed.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    // Failures always report code 102, whatever ErrorCode the procedure returned.
                    // Only its text is passed on.
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 102,
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions give 101, kept apart from the fixed 102 used when the procedure
                // refuses.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting user contact detail."
                };
            }
            return Response;
        }

        /// <summary>
        /// SetPrimaryContactDetail
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> SetPrimaryContactDetail(SetContactPrimaryViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: SetPrimaryContactDetail function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // ContactType and ContactId from the request pick the contact to make primary for
                // UserId.
                _dbContext.USP_SetContactPriority(UserId, _Request.ContactType, _Request.ContactId, Result, ErrorCode, ErrorText);

                // A positive Result means done; otherwise the procedure's own ErrorCode and text
                // are passed on.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with a fixed text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in set primary contact."
                };
            }
            return Response;
        }


        /// <summary>
        /// DeleteContactDetail
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteContactsDetail(SetContactPrimaryViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteContactsDetail function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // The same three outputs as SetPrimaryContactDetail, which takes the same request
                // type.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // ContactIds is passed to the procedure as a single value, together with the
                // contact type.
                _dbContext.USP_DeleteMultipleContacts(UserId, _Request.ContactType, _Request.ContactIds, Result, ErrorCode, ErrorText);

                // A positive Result is one status for the whole call; no outcome per contact is
                // returned.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    // The procedure's ErrorCode and ErrorText are passed on unchanged.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with a fixed text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting contact."
                };
            }
            return Response;
        }

        /// <summary>
        /// RsendContactVerificationToken
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> RsendContactVerificationToken(SetContactPrimaryViewModel _Request, long UserId, string Token, out string CountryCode, out string ContactDetail, out string UserName)
        {
            logger.Info("Data Access Layer: RsendContactVerificationToken function called.");

            // All three outs start empty and are filled only when Result is positive.
            CountryCode = String.Empty;
            ContactDetail = String.Empty;
            UserName = String.Empty;

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // Besides the usual status outputs, the procedure returns the contact's country
                // code, the contact value itself and the user name.
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));
                ObjectParameter _CountryCode = new ObjectParameter("CountryCode", typeof(string));
                ObjectParameter _ContactDetail = new ObjectParameter("ContactDetail", typeof(string));
                ObjectParameter _UserName = new ObjectParameter("UserName", typeof(string));

                // In the procedure's argument list Result comes before the three detail outputs,
                // and ErrorCode and ErrorText come last.
                _dbContext.USP_ResendUserContactVerificationToken(UserId, _Request.ContactId, _Request.ContactType, Token, Result, _CountryCode, _ContactDetail, _UserName, ErrorCode, ErrorText);

                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                    // A null country code comes back as DBNull and becomes an empty string.
                    CountryCode = Convert.ToString(_CountryCode.Value);
                    ContactDetail = Convert.ToString(_ContactDetail.Value);
                    UserName = Convert.ToString(_UserName.Value);
                }
                else
                {
                    // On failure the outs keep their empty starting values.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // The outs stay empty when an exception occurs, even if the procedure had already
                // run.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in resend verification token."
                };
            }
            return Response;
        }

        #endregion

        #region Location Methods

        /// <summary>
        /// GetRegionList
        /// </summary>
        /// <returns></returns>
        public CommonServiceResponse<List<RegionViewModel>> GetRegionList()
        {
            logger.Info("Data Access Layer: GetRegionList function called.");

            CommonServiceResponse<List<RegionViewModel>> Response = new CommonServiceResponse<List<RegionViewModel>>();

            try
            {
                // Rows are read as the foreach below enumerates them, inside the same try.
                var Result = _dbContext.USP_GetRegionList();

                List<RegionViewModel> Region = new List<RegionViewModel>();

                // The procedure result can be enumerated only once, so it is copied into a list
                // here.
                foreach (var item in Result)
                {
                    // A null CallModule becomes "" and a null ModuleId becomes 0.
                    Region.Add(new RegionViewModel(item.RegionId, item.RegionName, Convert.ToString(item.CallModule), Convert.ToInt32(item.ModuleId)));
                }

                // No rows still counts as success, with an empty list.
                Response.Result = 1;
                Response.Result_value = Region;
            }
            catch (Exception ex)
            {
                // A failure while reading discards regions already copied.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting the region list."
                };
            }
            return Response;
        }

        /// <summary>
        /// GetCountryList
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<CountryViewModel>> GetCountryList(FilterViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetCountryList function called.");

            CommonServiceResponse<List<CountryViewModel>> Response = new CommonServiceResponse<List<CountryViewModel>>();

            try
            {
                // Only the request's ModuleId is passed to the procedure.
                var Result = _dbContext.USP_GetCountryList(_Request.ModuleId);

                List<CountryViewModel> Country = new List<CountryViewModel>();

                foreach (var item in Result)
                {
                    // A null RegionId becomes 0.
                    Country.Add(new CountryViewModel(item.CountryId, Convert.ToInt32(item.RegionId), item.CountryName));
                }

                // An empty result is still success.
                Response.Result = 1;
                Response.Result_value = Country;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting the country list."
                };
            }
            return Response;
        }

        /// <summary>
        /// GetStateList
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<StateViewModel>> GetStateList(FilterViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetStateList function called.");

            CommonServiceResponse<List<StateViewModel>> Response = new CommonServiceResponse<List<StateViewModel>>();

            try
            {
                // Filtered by ModuleId, as the country list is.
                var Result = _dbContext.USP_GetStateList(_Request.ModuleId);

                List<StateViewModel> State = new List<StateViewModel>();

                foreach (var item in Result)
                {
                    // Ids and the name go to the constructor as the row holds them, with no
                    // conversion.
                    State.Add(new StateViewModel(item.StateId, item.CountryId, item.StateName));
                }

                // An empty result still counts as success.
                Response.Result = 1;
                Response.Result_value = State;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting the state list."
                };
            }
            return Response;
        }

        /// <summary>
        /// GetCityList
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<CityViewModel>> GetCityList(FilterViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetCityList function called.");

            CommonServiceResponse<List<CityViewModel>> Response = new CommonServiceResponse<List<CityViewModel>>();

            try
            {
                // Filtered by ModuleId, like the country and state lists.
                var Result = _dbContext.USP_GetCityList(_Request.ModuleId);

                List<CityViewModel> City = new List<CityViewModel>();

                foreach (var item in Result)
                {
                    // Ids and the name are passed to the constructor unconverted.
                    City.Add(new CityViewModel(item.CityId, item.StateId, item.CityName));
                }

                // No rows gives Result 1 with an empty list.
                Response.Result = 1;
                Response.Result_value = City;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting the city list."
                };
            }
            return Response;
        }

        /// <summary>
        /// AddUserLocation
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> AddUserLocation(UserLocationViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddUserLocation function called.");

            CommonServiceResponse<long> Response = new CommonServiceResponse<long>();

            try
            {
                // LocationID is the output that signals success; ErrorCode and ErrorText matter
                // only when it is not positive.
                ObjectParameter LocationID = new ObjectParameter("LocationID", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Names, not ids, are sent for country and state; Latitude and Logitude are
                // converted to double, so a value such as 12.5 passes unchanged while one with
                // more digits than a double holds is rounded.
                _dbContext.USP_AddUserLocation(UserId, _Request.CountryName, _Request.StateName, _Request.City, _Request.Street, _Request.Zip, Convert.ToDouble(_Request.Latitude), Convert.ToDouble(_Request.Logitude), _Request.PrimaryAddress, IPAddress, LocationID, ErrorCode, ErrorText);

                // A positive LocationID is the id of the new location. Zero or below means the
                // procedure rejected it.
                if (Convert.ToInt64(LocationID.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(LocationID.Value);
                }
                else
                {
                    // The procedure's ErrorCode and ErrorText are passed on unchanged.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with a fixed text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding the user location."
                };
            }
            return Response;
        }

        /// <summary>
        /// GetUserLocationList
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<List<UserLocationViewModel>> GetUserLocationList(long UserId)
        {
            logger.Info("Data Access Layer: GetUserLocationList function called.");

            CommonServiceResponse<List<UserLocationViewModel>> Response = new CommonServiceResponse<List<UserLocationViewModel>>();

            try
            {
                // The rows are read as the loop below enumerates them.
                var Result = _dbContext.USP_GetUserLocationList(UserId);

                List<UserLocationViewModel> LocationList = new List<UserLocationViewModel>();

                // A missing result still returns Result 1, with an empty list.
                if (Result != null)
                {
                    foreach (var item in Result)
                    {
                        // A fresh model per row, so each list entry is independent.
                        UserLocationViewModel UserLocation = new UserLocationViewModel();

                        // AddressID and CountryID are copied directly, without Convert.
                        UserLocation.AddressID = item.UserAddressId;
                        UserLocation.CountryID = item.CountryId;
                        UserLocation.CountryName = item.CountryName;
                        // Convert maps null state and city ids to 0, and a null IsPrimary to
                        // false.
                        UserLocation.StateID = Convert.ToInt32(item.StateId);
                        UserLocation.StateName = item.StateName;
                        UserLocation.CityID = Convert.ToInt32(item.CityId);
                        UserLocation.City = item.City;
                        UserLocation.Street = item.Street;
                        UserLocation.PrimaryAddress = Convert.ToBoolean(item.IsPrimary);
                        UserLocation.Zip = item.Zip;
                        // Latitude and Logitude become decimals; a null column gives 0, so a row
                        // without coordinates reads as 0, 0.
                        UserLocation.Latitude = Convert.ToDecimal(item.Latitude);
                        UserLocation.Logitude = Convert.ToDecimal(item.Logitude);

                        LocationList.Add(UserLocation);
                    }
                }
                // Success even when no rows came back.
                Response.Result_value = LocationList;
                Response.Result = 1;
            }
            catch (Exception ex)
            {
                // A failure while reading discards locations already copied.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting the user location list."
                };
            }
            return Response;
        }

        /// <summary>
        /// DeleteUserLocation
        /// </summary>
        /// <param name="LocationId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> DeleteUserLocation(long LocationId, long UserId)
        {
            logger.Info("Data Access Layer: DeleteUserLocation function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The ids go in LocationId then UserId order, matching this method's parameters.
                _dbContext.USP_DeleteUserLocation(Convert.ToInt64(LocationId), Convert.ToInt64(UserId), Result, ErrorCode, ErrorText);

                // Only a positive Result counts as deleted.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    // The procedure's ErrorCode and ErrorText are passed on unchanged.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with a fixed text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,

                    ErrorText = "Error in deleting the user location."
                };
            }
            return Response;
        }


        #endregion

        /// <summary>
        /// SearchUser
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> SearchUser(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: SearchUser function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>> Response = new CommonServiceResponse<CommonPagingResultContainer<List<SearchUserViewModel>>>();

            try
            {
                // Filled from the procedure's rows in the order they arrive.
                List<SearchUserViewModel> _List = new List<SearchUserViewModel>();
                // Both outputs are typed Int32 and are read only after the loop.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(Int32));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(Int32));

                // PageSize and TotalRecords are output parameters. Entity Framework fills them
                // only after the result reader has been fully read, so they must be read after the
                // loop below, never before it.
                var UserList = _dbContext.USP_SearchUser(UserId, _Request.Filter, _Request.PageIndex, PageSize, TotalRecords);

                foreach (var item in UserList)
                {
                    SearchUserViewModel _users = new SearchUserViewModel();
                    // UserId, UserName and FullName are copied as is; the URL and location columns
                    // go through Convert.ToString, so null becomes an empty string.
                    _users.UserId = item.UserId;
                    _users.UserName = item.UserName;
                    _users.FullName = item.FullName;
                    _users.ProfilePic = Convert.ToString(item.ProfilePicURL);
                    _users.ProfilePic_T = Convert.ToString(item.ThumbnailProfilePicURL);
                    _users.Location = Convert.ToString(item.Location);
                    _List.Add(_users);
                }

                Response.Result = 1;
                Response.Result_value = new CommonPagingResultContainer<List<SearchUserViewModel>>();
                Response.Result_value.SearchResult = _List;
                // Example: PageIndex 2 from the caller with PageSize 20 and TotalRecords 45 from
                // the procedure gives a container for page 2 of a 45-record result at 20 per page,
                // that is 3 pages in all.
                Response.Result_value.PageIndex = _Request.PageIndex;
                // The page size comes from the procedure, not from the request. Only PageIndex is
                // echoed back from the caller.
                Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
            }
            catch (Exception ex)
            {
                // An exception also discards any rows already read.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in search user."
                };
            }
            return Response;
        }

        #region Get User Info

        /// <summary>
        /// GetUserInfoForBeatsExchange
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<UserBasicInfoViewModel> GetUserInfoForBeatsExchange(long UserId)
        {
            logger.Info("Data Access Layer: GetUserInfoForBeatsExchange function called.");

            CommonServiceResponse<UserBasicInfoViewModel> Response = new CommonServiceResponse<UserBasicInfoViewModel>();

            try
            {
                // Looked up by UserId, with only the first row used.
                var _user = _dbContext.USP_GetUserDetailForExchangeBeat(UserId).FirstOrDefault();
                // A UserViewModel is built and stored in a response declared for
                // UserBasicInfoViewModel.
                var result = new UserViewModel();
                if (_user != null)
                {
                    // A non-positive UserId skips the mapping but still returns Result 1.
                    if (_user.UserId > 0)
                    {
                        result.UserID = _user.UserId;
                        result.UserName = _user.UserName;
                        result.Salutation = _user.Salutation;
                        result.FirstName = _user.FirstName;
                        result.MiddleName = _user.MiddleName;
                        result.LastName = _user.LastName;

                        if (_user.Gender != null)
                        {
                            if (_user.Gender == (int)Gender.Male)
                            {
                                result.Gender = Gender.Male;
                            }
                            else if (_user.Gender == (int)Gender.Female)
                            {
                                result.Gender = Gender.Female;
                            }
                            else if (_user.Gender == (int)Gender.Other)
                            {
                                result.Gender = Gender.Other;
                            }
                        }

                        if (_user.Birthday != null)
                        {
                            result.Birthday = Convert.ToDateTime(_user.Birthday).ToString("MM/dd/yyyy");
                        }

                        result.PreferedLanguage = _user.PreferedLanguage;

                        result.ProfilePic = Convert.ToString(_user.ProfilePicURL);
                        result.ProfilePic_T = Convert.ToString(_user.ThumbnailProfilePicURL);
                        result.ProfilePicUpdatedDate = _user.ProfilePicLastChanged;

                        result.CreatedDate = _user.CreatedDate;
                        result.ModifiedDate = _user.ModifiedDate;

                        // The mapping stops at UserCode: no counts, ratings, contact lists or
                        // Brief are filled here.
                        result.UserCode = Convert.ToInt64(_user.UserCode);
                    }
                    Response.Result = 1;
                    Response.Result_value = result;
                }
                else
                {
                    // No row gives 112, as in the profile methods.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 112,
                        ErrorText = "User profile details not found."
                    };
                }
            }
            catch (Exception ex)
            {
                // A database exception gives 101 with the profile methods' text.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching user profile."
                };
                logger.Error(ex);
            }
            return Response;
        }

         /// <summary>
        /// GetUserInfoForBeatsExchangeByCode
        /// </summary>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public CommonServiceResponse<UserViewModel> GetUserInfoForBeatsExchangeByCode(long UserCode)
        {
            logger.Info("Data Access Layer: GetUserInfoForBeatsExchangeByCode function called.");

            // Declared with UserViewModel directly, unlike the UserId variant above.
            CommonServiceResponse<UserViewModel> Response = new CommonServiceResponse<UserViewModel>();

            try
            {
                // Looked up by UserCode rather than UserId, first row only.
                var _user = _dbContext.USP_GetUserDetailForExchangeBeatByUserCode(UserCode).FirstOrDefault();
                var result = new UserViewModel();
                if (_user != null)
                {
                    // The same field mapping as GetUserInfoForBeatsExchange follows, so a
                    // non-positive UserId still returns Result 1 with an empty model.
                    if (_user.UserId > 0)
                    {
                        result.UserID = _user.UserId;
                        result.UserName = _user.UserName;
                        result.Salutation = _user.Salutation;
                        result.FirstName = _user.FirstName;
                        result.MiddleName = _user.MiddleName;
                        result.LastName = _user.LastName;

                        if (_user.Gender != null)
                        {
                            if (_user.Gender == (int)Gender.Male)
                            {
                                result.Gender = Gender.Male;
                            }
                            else if (_user.Gender == (int)Gender.Female)
                            {
                                result.Gender = Gender.Female;
                            }
                            else if (_user.Gender == (int)Gender.Other)
                            {
                                result.Gender = Gender.Other;
                            }
                        }

                        if (_user.Birthday != null)
                        {
                            result.Birthday = Convert.ToDateTime(_user.Birthday).ToString("MM/dd/yyyy");
                        }

                        result.PreferedLanguage = _user.PreferedLanguage;

                        result.ProfilePic = Convert.ToString(_user.ProfilePicURL);
                        result.ProfilePic_T = Convert.ToString(_user.ThumbnailProfilePicURL);
                        result.ProfilePicUpdatedDate = _user.ProfilePicLastChanged;

                        result.CreatedDate = _user.CreatedDate;
                        result.ModifiedDate = _user.ModifiedDate;

                        // A null UserCode becomes 0.
                        result.UserCode = Convert.ToInt64(_user.UserCode);
                    }
                    Response.Result = 1;
                    Response.Result_value = result;
                }
                else
                {
                    // No row at all gives 112.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 112,
                        ErrorText = "User profile details not found."
                    };
                }
            }
            catch (Exception ex)
            {
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching user profile."
                };
                logger.Error(ex);
            }
            return Response;
        }

        #endregion

        /// <summary>
        /// UpdateDeviceInfo
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<bool> UpdateDeviceInfo(Models.DeviceInfo.DeviceInfoViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateDeviceInfo function called.");

            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));

                // DeviceId and RegisteredAppId are sent as received; DeviceType is cast from its
                // enum to int.
                _dbContext.USP_AddEditDeviceInfo(UserId, _Request.DeviceId, _Request.RegisteredAppId, (int)_Request.DeviceType, Result);

                // Only a positive Result counts as done. Otherwise error 118 is returned, because
                // this procedure returns no error text.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    // Code 118 with a fixed text, since this procedure has no error outputs.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 118,
                        ErrorText = "Operation did not performed successfully."
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions give 101, kept apart from the 118 used when the procedure reports
                // failure.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating the data."
                };
            }
            return Response;
        }
    }
}
