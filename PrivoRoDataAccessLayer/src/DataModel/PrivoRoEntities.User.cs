/*
 * Exposes the database's stored procedures as typed methods on the Entity Framework context,
 * covering accounts, tokens, profiles, contacts, locations, lookup lists, topics, comments and
 * threads. Each method with inputs turns every argument into an ObjectParameter, carrying the
 * value when one is given or only a CLR type when it is null, then runs the procedure by its
 * function-import name through ObjectContext.ExecuteFunction. Output values travel back through
 * ObjectParameter instances the caller creates and passes in; EF writes into their Value property.
 * Methods returning int hand back the affected-row count; the others return an ObjectResult of
 * mapped rows. No state is shared between calls beyond the context itself.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// Function imports used by UserDAL and DiscussDAL.
    /// </summary>
    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Creates a user account; Result is the new user id (0 or below with ErrorCode/ErrorText on refusal).
        /// </summary>
        public virtual int USP_SignUpUser(Nullable<long> userId, string userName, string firstName, string lastName, string password, Nullable<System.DateTime> birthday, Nullable<int> gender, string iPAddress, Nullable<int> accountType, string serviceToken, string accessToken, string verificationToken, string facebookId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // A supplied id is boxed as the parameter's value. When userId is null, the Type-only
            // constructor creates a parameter with no value but a declared type of long, so the
            // procedure receives a typed NULL. For example, userId = 42 sends UserId = 42, while
            // userId = null sends UserId = NULL of type long.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Strings are tested against null rather than with HasValue, so an empty string takes
            // the first branch and is sent as an empty value, not as NULL. Every reference-type
            // argument in this class follows that same rule.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var firstNameParameter = firstName != null ?
                new ObjectParameter("FirstName", firstName) :
                new ObjectParameter("FirstName", typeof(string));

            var lastNameParameter = lastName != null ?
                new ObjectParameter("LastName", lastName) :
                new ObjectParameter("LastName", typeof(string));

            // The password reaches the procedure exactly as the caller passed it. This method
            // neither transforms nor checks it.
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));

            // A null birthday is still sent, typed as DateTime, so the procedure sees NULL rather
            // than a default date such as DateTime.MinValue.
            var birthdayParameter = birthday.HasValue ?
                new ObjectParameter("Birthday", birthday) :
                new ObjectParameter("Birthday", typeof(System.DateTime));

            var genderParameter = gender.HasValue ?
                new ObjectParameter("Gender", gender) :
                new ObjectParameter("Gender", typeof(int));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // AccountType is an int code passed through unchecked. The same user name can be
            // looked up under different account types elsewhere in this class, so the value given
            // here matters for later lookups.
            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            var serviceTokenParameter = serviceToken != null ?
                new ObjectParameter("ServiceToken", serviceToken) :
                new ObjectParameter("ServiceToken", typeof(string));

            var accessTokenParameter = accessToken != null ?
                new ObjectParameter("AccessToken", accessToken) :
                new ObjectParameter("AccessToken", typeof(string));

            var verificationTokenParameter = verificationToken != null ?
                new ObjectParameter("VerificationToken", verificationToken) :
                new ObjectParameter("VerificationToken", typeof(string));

            // FacebookId is a string, not a number, so an empty string and null reach the
            // procedure as two different values.
            var facebookIdParameter = facebookId != null ?
                new ObjectParameter("FacebookId", facebookId) :
                new ObjectParameter("FacebookId", typeof(string));

            // DbContext exposes ObjectContext only through an explicit IObjectContextAdapter
            // implementation, which is why every call casts this first. The name "USP_SignUpUser"
            // and each parameter name must match the model's function import exactly; EF matches
            // parameters by name. Result, ErrorCode and ErrorText are caller-owned and filled
            // after execution. The returned int is ExecuteFunction's row count, not the new id.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SignUpUser", userIdParameter, userNameParameter, firstNameParameter, lastNameParameter, passwordParameter, birthdayParameter, genderParameter, iPAddressParameter, accountTypeParameter, serviceTokenParameter, accessTokenParameter, verificationTokenParameter, facebookIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Looks a user up by user name, account type and Facebook id.
        /// </summary>
        public virtual int USP_VerifyUserExistence(string userName, Nullable<int> accountType, string facebookId, ObjectParameter userId, ObjectParameter userAccountId, ObjectParameter accessToken, ObjectParameter isAccessTokenExpire)
        {
            // Any of the three lookup keys may be null and is then sent as a typed NULL. How a
            // NULL key is matched is decided by the procedure, not here.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            var facebookIdParameter = facebookId != null ?
                new ObjectParameter("FacebookId", facebookId) :
                new ObjectParameter("FacebookId", typeof(string));

            // All findings come back only through the four caller-owned outputs: UserId,
            // UserAccountId, AccessToken and IsAccessTokenExpire. The caller has to read their
            // Value properties after this call, because the int result is only the row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_VerifyUserExistence", userNameParameter, accountTypeParameter, facebookIdParameter, userId, userAccountId, accessToken, isAccessTokenExpire);
        }

        /// <summary>
        /// Ends the session of an access token; Result above 0 on success.
        /// </summary>
        public virtual int USP_SignOutUser(string accessToken, ObjectParameter result)
        {
            // A null token is not rejected here. It is sent as a typed NULL string, and the
            // procedure decides what that means.
            var accessTokenParameter = accessToken != null ?
                new ObjectParameter("AccessToken", accessToken) :
                new ObjectParameter("AccessToken", typeof(string));

            // Result is the only output. The caller judges sign-out by its Value, since the
            // returned int is the provider's affected-row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SignOutUser", accessTokenParameter, result);
        }

        /// <summary>
        /// Checks a sign-up verification token and returns the access token.
        /// </summary>
        public virtual int USP_VerifyUserVerifcationCode(Nullable<long> userId, string verificationToken, ObjectParameter accessToken, ObjectParameter result, ObjectParameter errorText)
        {
            // The user is given by id here, while the resend and lookup methods below identify the
            // user by name and account type.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var verificationTokenParameter = verificationToken != null ?
                new ObjectParameter("VerificationToken", verificationToken) :
                new ObjectParameter("VerificationToken", typeof(string));

            // The import name keeps the spelling "Verifcation". Changing this string without
            // changing the import in the model would make EF fail at run time to find the
            // function. AccessToken, Result and ErrorText are outputs the caller reads after the
            // call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_VerifyUserVerifcationCode", userIdParameter, verificationTokenParameter, accessToken, result, errorText);
        }

        /// <summary>
        /// Stores a new verification token for a user; Result is the token id.
        /// </summary>
        public virtual int USP_ResendVerificationToken(string userName, Nullable<int> accountType, Nullable<int> verificationType, string token, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The user is identified by name plus account type rather than by id, so both must
            // match what was used at sign-up.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            // VerificationType is an int code chosen by the caller. This wrapper applies no range
            // check, so an unknown code reaches the procedure unchanged.
            var verificationTypeParameter = verificationType.HasValue ?
                new ObjectParameter("VerificationType", verificationType) :
                new ObjectParameter("VerificationType", typeof(int));

            // The token is produced by the caller and only stored through this call. No generation
            // or validation happens in this method.
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // Result, ErrorCode and ErrorText are filled only after the procedure runs. A caller
            // that reads them before this returns sees whatever it put in them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ResendVerificationToken", userNameParameter, accountTypeParameter, verificationTypeParameter, tokenParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Reads the basic account row of a user name and account type.
        /// </summary>
        public virtual ObjectResult<USP_GetUserBasicDetails_Result> USP_GetUserBasicDetails(string userName, Nullable<int> accountType)
        {
            // User name and account type together form the lookup key, matching the pair used by
            // the resend and verify-name methods.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            // ExecuteFunction<T> maps each result row onto USP_GetUserBasicDetails_Result by
            // column name. The returned ObjectResult can be enumerated only once, so a caller
            // needing the rows twice must copy them first, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserBasicDetails_Result>("USP_GetUserBasicDetails", userNameParameter, accountTypeParameter);
        }

        /// <summary>
        /// Signs a user in and returns the access token in use.
        /// </summary>
        public virtual int USP_GetAuthenticationToken(Nullable<long> userId, Nullable<int> accountType, string newAccessToken, ObjectParameter authenticationToken)
        {
            // The user id is passed as input here, so a caller usually obtains it first through a
            // lookup such as the existence or basic-detail methods.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            // NewAccessToken is supplied by the caller as a candidate. This method does not write
            // it into the AuthenticationToken output; only the procedure fills that output.
            var newAccessTokenParameter = newAccessToken != null ?
                new ObjectParameter("NewAccessToken", newAccessToken) :
                new ObjectParameter("NewAccessToken", typeof(string));

            // AuthenticationToken is the single output. The caller reads its Value after the call
            // instead of assuming that newAccessToken was kept.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_GetAuthenticationToken", userIdParameter, accountTypeParameter, newAccessTokenParameter, authenticationToken);
        }

        /// <summary>
        /// Reads the user and the state flags of an access token.
        /// </summary>
        public virtual ObjectResult<USP_ValidateAuthenticationToken_Result> USP_ValidateAuthenticationToken(string token)
        {
            // The token is the only key. A null token is sent as a typed NULL string rather than
            // short-circuited here.
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // The rows come back unchecked, so a token that matches nothing yields an empty
            // sequence. Callers must handle zero rows, for example with FirstOrDefault, and may
            // enumerate the result only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_ValidateAuthenticationToken_Result>("USP_ValidateAuthenticationToken", tokenParameter);
        }

        /// <summary>
        /// Reads the account of a user name and account type.
        /// </summary>
        public virtual ObjectResult<USP_VerifyUserName_Result> USP_VerifyUserName(string userName, Nullable<int> accountType)
        {
            // This takes the same user-name and account-type pair as USP_GetUserBasicDetails but
            // maps the rows to a different result type.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var accountTypeParameter = accountType.HasValue ?
                new ObjectParameter("AccountType", accountType) :
                new ObjectParameter("AccountType", typeof(int));

            // Rows are materialised lazily as the ObjectResult is enumerated. The context must
            // therefore stay undisposed until the caller has read them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_VerifyUserName_Result>("USP_VerifyUserName", userNameParameter, accountTypeParameter);
        }

        /// <summary>
        /// Stores a verification token; the DAL always passes ExpiryDate as null.
        /// </summary>
        public virtual int USP_InsertVerificationToken(Nullable<long> userId, Nullable<int> accountTypeId, Nullable<int> verificationType, string token, Nullable<System.DateTime> expiryDate)
        {
            // This method takes the user id rather than the user name used by
            // USP_ResendVerificationToken, so callers need the id already resolved.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The parameter name here is "AccountTypeId", not "AccountType" as in the other
            // methods. It has to stay as written to match this import's declared parameter.
            var accountTypeIdParameter = accountTypeId.HasValue ?
                new ObjectParameter("AccountTypeId", accountTypeId) :
                new ObjectParameter("AccountTypeId", typeof(int));

            var verificationTypeParameter = verificationType.HasValue ?
                new ObjectParameter("VerificationType", verificationType) :
                new ObjectParameter("VerificationType", typeof(int));

            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // A null expiry is sent as NULL typed DateTime. What a NULL expiry means is up to the
            // procedure.
            var expiryDateParameter = expiryDate.HasValue ?
                new ObjectParameter("ExpiryDate", expiryDate) :
                new ObjectParameter("ExpiryDate", typeof(System.DateTime));

            // There are no output parameters. The returned affected-row count is the only
            // feedback, and a failing procedure surfaces as an exception from ExecuteFunction.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertVerificationToken", userIdParameter, accountTypeIdParameter, verificationTypeParameter, tokenParameter, expiryDateParameter);
        }

        /// <summary>
        /// Checks a reset-password token; Result 1 when valid.
        /// </summary>
        public virtual int USP_VerifyResetPasswordToken(string userName, string token, ObjectParameter userId, ObjectParameter result, ObjectParameter errorText)
        {
            // Validity is keyed on user name and token together, so the same token string under
            // another user name is a different lookup.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // Here UserId is an output filled by the procedure, unlike most methods in this class
            // where it is an input. Result and ErrorText are outputs as well.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_VerifyResetPasswordToken", userNameParameter, tokenParameter, userId, result, errorText);
        }

        /// <summary>
        /// Sets a new password for a user name; Result 1 on success.
        /// </summary>
        public virtual int USP_ResetUserPassword(string userName, string password, ObjectParameter result, ObjectParameter errorText)
        {
            // The user name is the key here, not an id. Callers usually run the reset-token check
            // first and only then call this method.
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));

            // The new password is forwarded exactly as received, with no transformation in this
            // wrapper.
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ResetUserPassword", userNameParameter, passwordParameter, result, errorText);
        }

        /// <summary>
        /// Reads the signed-in user's profile.
        /// </summary>
        public virtual ObjectResult<USP_GetUserProfileDetail_Result> USP_GetUserProfileDetail(Nullable<long> userId)
        {
            // A null id is sent as a typed NULL rather than rejected. The procedure's answer to
            // that, possibly an empty result, reaches the caller unchanged.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The single-use ObjectResult applies here too: enumerate it once, or copy it to a
            // list.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserProfileDetail_Result>("USP_GetUserProfileDetail", userIdParameter);
        }

        /// <summary>
        /// Updates the profile fields of a user.
        /// </summary>
        public virtual int USP_UpdateUserProfileDetail(Nullable<long> userId, string salutation, string firstName, string middleName, string lastName, Nullable<System.DateTime> birthday, Nullable<int> gender, string preferedLanguage, string brief, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The user id selects the row to update. Every other field below travels as an
            // independent nullable input.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Each nullable profile field is sent as NULL when absent. Whether the procedure
            // treats NULL as "leave unchanged" or "clear" is decided there; this wrapper does not
            // tell the two apart.
            var salutationParameter = salutation != null ?
                new ObjectParameter("Salutation", salutation) :
                new ObjectParameter("Salutation", typeof(string));

            var firstNameParameter = firstName != null ?
                new ObjectParameter("FirstName", firstName) :
                new ObjectParameter("FirstName", typeof(string));

            var middleNameParameter = middleName != null ?
                new ObjectParameter("MiddleName", middleName) :
                new ObjectParameter("MiddleName", typeof(string));

            var lastNameParameter = lastName != null ?
                new ObjectParameter("LastName", lastName) :
                new ObjectParameter("LastName", typeof(string));

            var birthdayParameter = birthday.HasValue ?
                new ObjectParameter("Birthday", birthday) :
                new ObjectParameter("Birthday", typeof(System.DateTime));

            // Gender is an int code here and in sign-up, passed through with no range check.
            var genderParameter = gender.HasValue ?
                new ObjectParameter("Gender", gender) :
                new ObjectParameter("Gender", typeof(int));

            // "PreferedLanguage" keeps that spelling because it must match the import's parameter
            // name.
            var preferedLanguageParameter = preferedLanguage != null ?
                new ObjectParameter("PreferedLanguage", preferedLanguage) :
                new ObjectParameter("PreferedLanguage", typeof(string));

            var briefParameter = brief != null ?
                new ObjectParameter("Brief", brief) :
                new ObjectParameter("Brief", typeof(string));

            // The outcome is reported through Result, ErrorCode and ErrorText, which the caller
            // reads after the call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateUserProfileDetail", userIdParameter, salutationParameter, firstNameParameter, middleNameParameter, lastNameParameter, birthdayParameter, genderParameter, preferedLanguageParameter, briefParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Reads another user's profile as seen by UserId.
        /// </summary>
        public virtual ObjectResult<USP_GetOtherUserProfileDetail_Result> USP_GetOtherUserProfileDetail(Nullable<long> userId, Nullable<long> otherUserId)
        {
            // Both ids are Nullable<long>. Swapping userId and otherUserId still compiles but asks
            // for the opposite viewer and viewed user.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var otherUserIdParameter = otherUserId.HasValue ?
                new ObjectParameter("OtherUserId", otherUserId) :
                new ObjectParameter("OtherUserId", typeof(long));

            // The rows are mapped to USP_GetOtherUserProfileDetail_Result, a different type from
            // the one the own-profile method returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetOtherUserProfileDetail_Result>("USP_GetOtherUserProfileDetail", userIdParameter, otherUserIdParameter);
        }

        /// <summary>
        /// Adds an e-mail address or phone number (told apart by VerificationType) with its verification token.
        /// </summary>
        public virtual int USP_InsertUserContactDetail(Nullable<long> userId, string contactDetail, Nullable<int> verificationType, string countryCode, Nullable<bool> isPrimary, string token, string iPAddress, ObjectParameter result, ObjectParameter userName, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // UserId is the owner of the new contact. The contact value itself travels as a plain
            // string whatever its kind.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var contactDetailParameter = contactDetail != null ?
                new ObjectParameter("ContactDetail", contactDetail) :
                new ObjectParameter("ContactDetail", typeof(string));

            // VerificationType tells the procedure how to read ContactDetail. The same string
            // could be an address or a number depending on this code.
            var verificationTypeParameter = verificationType.HasValue ?
                new ObjectParameter("VerificationType", verificationType) :
                new ObjectParameter("VerificationType", typeof(int));

            // CountryCode is a free string passed unchanged. A null value is sent as NULL, which
            // is distinct from an empty string.
            var countryCodeParameter = countryCode != null ?
                new ObjectParameter("CountryCode", countryCode) :
                new ObjectParameter("CountryCode", typeof(string));

            // A null isPrimary is sent as a typed NULL bool rather than false, so the procedure
            // can tell "not given" apart from "not primary".
            var isPrimaryParameter = isPrimary.HasValue ?
                new ObjectParameter("IsPrimary", isPrimary) :
                new ObjectParameter("IsPrimary", typeof(bool));

            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // Beyond Result, ErrorCode and ErrorText, the procedure also fills a UserName output.
            // This gives the caller the user name without a separate lookup.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertUserContactDetail", userIdParameter, contactDetailParameter, verificationTypeParameter, countryCodeParameter, isPrimaryParameter, tokenParameter, iPAddressParameter, result, userName, errorCode, errorText);
        }

        /// <summary>
        /// Checks a contact verification token; Result 1 when verified.
        /// </summary>
        public virtual int USP_VerifyContactVerifcationCode(Nullable<long> userId, string token, Nullable<int> verificationType, ObjectParameter result, ObjectParameter errorText)
        {
            // The user id and token are checked together. VerificationType selects which kind of
            // contact the token belongs to.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var verificationTypeParameter = verificationType.HasValue ?
                new ObjectParameter("VerificationType", verificationType) :
                new ObjectParameter("VerificationType", typeof(int));

            // The import name keeps the spelling "Verifcation"; the string must match the model
            // exactly.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_VerifyContactVerifcationCode", userIdParameter, tokenParameter, verificationTypeParameter, result, errorText);
        }

        /// <summary>
        /// Deletes one contact of a user.
        /// </summary>
        public virtual int USP_DeleteUserContactDetail(Nullable<long> userId, Nullable<long> contactId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // userId and contactId are both Nullable<long>, so passing them in the wrong order
            // compiles without complaint.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var contactIdParameter = contactId.HasValue ?
                new ObjectParameter("ContactId", contactId) :
                new ObjectParameter("ContactId", typeof(long));

            // The success or refusal of the delete is reported through Result, ErrorCode and
            // ErrorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteUserContactDetail", userIdParameter, contactIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Makes a contact the primary one of its type.
        /// </summary>
        public virtual int USP_SetContactPriority(Nullable<long> userId, Nullable<int> contactType, Nullable<long> contactId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The parameter is named ContactType here, while insert and verify call the same kind
            // of code VerificationType. Each name has to match its own import.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var contactTypeParameter = contactType.HasValue ?
                new ObjectParameter("ContactType", contactType) :
                new ObjectParameter("ContactType", typeof(int));

            var contactIdParameter = contactId.HasValue ?
                new ObjectParameter("ContactId", contactId) :
                new ObjectParameter("ContactId", typeof(long));

            // ContactId sits last among the inputs here, after ContactType. That order differs
            // from the delete method, where it directly follows UserId.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SetContactPriority", userIdParameter, contactTypeParameter, contactIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Deletes several contacts of one type; ContactIds is a single string.
        /// </summary>
        public virtual int USP_DeleteMultipleContacts(Nullable<long> userId, Nullable<int> contactType, string contactIds, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // This takes the same kind of type code as the priority method, so a single call works
            // on one contact type only.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var contactTypeParameter = contactType.HasValue ?
                new ObjectParameter("ContactType", contactType) :
                new ObjectParameter("ContactType", typeof(int));

            // ContactIds is one string. Its format is parsed by the procedure, not here, and an
            // empty string is sent as empty rather than as NULL.
            var contactIdsParameter = contactIds != null ?
                new ObjectParameter("ContactIds", contactIds) :
                new ObjectParameter("ContactIds", typeof(string));

            // A single call reports one Result, ErrorCode and ErrorText for the whole set of ids
            // passed in.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteMultipleContacts", userIdParameter, contactTypeParameter, contactIdsParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Stores a new verification token for a contact and returns the contact to send it to.
        /// </summary>
        public virtual int USP_ResendUserContactVerificationToken(Nullable<long> userId, Nullable<long> contactId, Nullable<int> contactType, string token, ObjectParameter result, ObjectParameter countryCode, ObjectParameter contactDetail, ObjectParameter userName, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The contact is addressed by user id plus contact id, with the type given separately.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var contactIdParameter = contactId.HasValue ?
                new ObjectParameter("ContactId", contactId) :
                new ObjectParameter("ContactId", typeof(long));

            var contactTypeParameter = contactType.HasValue ?
                new ObjectParameter("ContactType", contactType) :
                new ObjectParameter("ContactType", typeof(int));

            // The fresh token comes from the caller and is only stored by this call.
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // Six caller-owned outputs come back: Result, CountryCode, ContactDetail, UserName,
            // ErrorCode and ErrorText. They are enough to deliver the new token without a further
            // query.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ResendUserContactVerificationToken", userIdParameter, contactIdParameter, contactTypeParameter, tokenParameter, result, countryCode, contactDetail, userName, errorCode, errorText);
        }

        /// <summary>
        /// Reads the region list.
        /// </summary>
        public virtual ObjectResult<USP_GetRegionList_Result> USP_GetRegionList()
        {
            // This is the only method here with no inputs, so the procedure is called with no
            // parameters at all. The ObjectResult is still single-use.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetRegionList_Result>("USP_GetRegionList");
        }

        /// <summary>
        /// Reads the country list for a filter id.
        /// </summary>
        public virtual ObjectResult<USP_GetCountryList_Result> USP_GetCountryList(Nullable<int> moduleId)
        {
            // ModuleId is an int filter. A null value is sent as typed NULL, and how the procedure
            // filters on NULL is decided there.
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));

            // The rows are mapped to USP_GetCountryList_Result by column name.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetCountryList_Result>("USP_GetCountryList", moduleIdParameter);
        }

        /// <summary>
        /// Reads the state list for a filter id.
        /// </summary>
        public virtual ObjectResult<USP_GetStateList_Result> USP_GetStateList(Nullable<int> moduleId)
        {
            // This takes the same int filter as the country and city lists, with the same null
            // handling.
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetStateList_Result>("USP_GetStateList", moduleIdParameter);
        }

        /// <summary>
        /// Reads the city list for a filter id.
        /// </summary>
        public virtual ObjectResult<USP_GetCityList_Result> USP_GetCityList(Nullable<int> moduleId)
        {
            // City uses the same pattern again. Note that ModuleId is int in these list methods
            // but long in USP_CreateModuleTopic.
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetCityList_Result>("USP_GetCityList", moduleIdParameter);
        }

        /// <summary>
        /// Adds a location to a user; LocationID is the new id.
        /// </summary>
        public virtual int USP_AddUserLocation(Nullable<long> userId, string countryName, string stateName, string city, string street, string zip, Nullable<double> latitude, Nullable<double> logitude, Nullable<bool> primaryAddress, string iPAddress, ObjectParameter locationID, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The owning user id comes first. The location fields that follow are plain strings
            // and doubles.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var countryNameParameter = countryName != null ?
                new ObjectParameter("CountryName", countryName) :
                new ObjectParameter("CountryName", typeof(string));

            var stateNameParameter = stateName != null ?
                new ObjectParameter("StateName", stateName) :
                new ObjectParameter("StateName", typeof(string));

            var cityParameter = city != null ?
                new ObjectParameter("City", city) :
                new ObjectParameter("City", typeof(string));

            var streetParameter = street != null ?
                new ObjectParameter("Street", street) :
                new ObjectParameter("Street", typeof(string));

            var zipParameter = zip != null ?
                new ObjectParameter("Zip", zip) :
                new ObjectParameter("Zip", typeof(string));

            // Latitude and the coordinate after it are doubles. A null is sent as NULL typed
            // double, not as 0.0.
            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(double));

            // "Logitude" is kept as spelled, because the parameter name must match the function
            // import.
            var logitudeParameter = logitude.HasValue ?
                new ObjectParameter("Logitude", logitude) :
                new ObjectParameter("Logitude", typeof(double));

            // A null primaryAddress is sent as NULL typed bool rather than false.
            var primaryAddressParameter = primaryAddress.HasValue ?
                new ObjectParameter("PrimaryAddress", primaryAddress) :
                new ObjectParameter("PrimaryAddress", typeof(bool));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The new id arrives in the LocationID output; the casing of that name is part of the
            // import. ErrorCode and ErrorText report refusals.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddUserLocation", userIdParameter, countryNameParameter, stateNameParameter, cityParameter, streetParameter, zipParameter, latitudeParameter, logitudeParameter, primaryAddressParameter, iPAddressParameter, locationID, errorCode, errorText);
        }

        /// <summary>
        /// Reads a user's locations.
        /// </summary>
        public virtual ObjectResult<USP_GetUserLocationList_Result> USP_GetUserLocationList(Nullable<long> userId)
        {
            // Only the user id is needed. Reading the rows once, or copying them, applies as with
            // the other result-returning methods.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserLocationList_Result>("USP_GetUserLocationList", userIdParameter);
        }

        /// <summary>
        /// Deletes one of a user's locations.
        /// </summary>
        public virtual int USP_DeleteUserLocation(Nullable<long> locationId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // LocationId comes before UserId here, the reverse of the contact and comment deletes.
            // Both are long, so a swap compiles silently.
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The outcome is reported through Result, ErrorCode and ErrorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteUserLocation", locationIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Searches users, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_SearchUser_Result> USP_SearchUser(Nullable<long> userId, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // UserId is passed alongside the search, so results can depend on who is searching.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            // PageIndex is the caller's requested page. PageSize, by contrast, is an output set by
            // the procedure, not an input.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // For result-set functions, EF fills output parameters only after the ObjectResult has
            // been fully read. Reading pageSize or totalRecords before enumerating all rows finds
            // them unset.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchUser_Result>("USP_SearchUser", userIdParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Reads a user by user code for a beats exchange.
        /// </summary>
        public virtual ObjectResult<USP_GetUserDetailForExchangeBeatByUserCode_Result> USP_GetUserDetailForExchangeBeatByUserCode(Nullable<long> userCode)
        {
            // The lookup is by a numeric user code, typed long, rather than by user id or name.
            var userCodeParameter = userCode.HasValue ?
                new ObjectParameter("UserCode", userCode) :
                new ObjectParameter("UserCode", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserDetailForExchangeBeatByUserCode_Result>("USP_GetUserDetailForExchangeBeatByUserCode", userCodeParameter);
        }

        /// <summary>
        /// Adds or updates a user's device.
        /// </summary>
        public virtual int USP_AddEditDeviceInfo(Nullable<long> userId, string deviceId, string registeredAppId, Nullable<int> deviceType, ObjectParameter result)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The device id and registered app id are strings passed unchanged; the procedure
            // decides whether a row is added or updated.
            var deviceIdParameter = deviceId != null ?
                new ObjectParameter("DeviceId", deviceId) :
                new ObjectParameter("DeviceId", typeof(string));

            var registeredAppIdParameter = registeredAppId != null ?
                new ObjectParameter("RegisteredAppId", registeredAppId) :
                new ObjectParameter("RegisteredAppId", typeof(string));

            // DeviceType is an int code with no range check in this method.
            var deviceTypeParameter = deviceType.HasValue ?
                new ObjectParameter("DeviceType", deviceType) :
                new ObjectParameter("DeviceType", typeof(int));

            // Result is the only output. It reports whether the device row was written.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddEditDeviceInfo", userIdParameter, deviceIdParameter, registeredAppIdParameter, deviceTypeParameter, result);
        }

        /// <summary>
        /// Reads one topic.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitTopicDetail_Result> USP_GetLastVisitTopicDetail(Nullable<long> userId, Nullable<long> topicId)
        {
            // The rows come back for the pair of user and topic, so the same topic can yield
            // different rows for different users.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitTopicDetail_Result>("USP_GetLastVisitTopicDetail", userIdParameter, topicIdParameter);
        }

        /// <summary>
        /// Reads the topic list for find, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_GetFindTopicList_Result> USP_GetFindTopicList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // Like the other paged lists, this sends only the user and page index. PageSize and
            // TotalRecords are filled after the rows are fully read.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The rows must be enumerated to the end before the paging outputs hold values.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindTopicList_Result>("USP_GetFindTopicList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Searches the topic list for find, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_GetSearchFindTopicList_Result> USP_GetSearchFindTopicList(Nullable<long> userId, string mediaType, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // MediaType is a string filter here, whereas topic creation and update take it as an
            // int.
            var mediaTypeParameter = mediaType != null ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(string));

            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Paging outputs again become available only after this ObjectResult has been fully
            // enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSearchFindTopicList_Result>("USP_GetSearchFindTopicList", userIdParameter, mediaTypeParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Reads the comments of a topic, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_GetTopicCommentList_Result> USP_GetTopicCommentList(Nullable<long> userId, Nullable<long> topicId, Nullable<long> commentId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            // CommentId is an input alongside TopicId; a null value is sent as NULL typed long.
            var commentIdParameter = commentId.HasValue ?
                new ObjectParameter("CommentId", commentId) :
                new ObjectParameter("CommentId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTopicCommentList_Result>("USP_GetTopicCommentList", userIdParameter, topicIdParameter, commentIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Reads a user's topics, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_GetUserTopicList_Result> USP_GetUserTopicList(Nullable<long> userId, string mediaType, Nullable<int> subModuleId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var mediaTypeParameter = mediaType != null ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(string));

            // SubModuleId is an int filter that is sent as NULL when not given.
            var subModuleIdParameter = subModuleId.HasValue ?
                new ObjectParameter("SubModuleId", subModuleId) :
                new ObjectParameter("SubModuleId", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // PageSize and TotalRecords are outputs, read after the returned rows have been
            // consumed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserTopicList_Result>("USP_GetUserTopicList", userIdParameter, mediaTypeParameter, subModuleIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Creates a topic; TopicId is the new id.
        /// </summary>
        public virtual int USP_CreateModuleTopic(string title, string detail, Nullable<int> mediaType, string imageURL, string imageURL_T, string imageURL_S, Nullable<int> type, Nullable<long> moduleId, Nullable<long> userId, Nullable<long> toUserId, string iPAddress, ObjectParameter topicId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var detailParameter = detail != null ?
                new ObjectParameter("Detail", detail) :
                new ObjectParameter("Detail", typeof(string));

            var mediaTypeParameter = mediaType.HasValue ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(int));

            // Three image URLs are carried side by side, ImageURL, ImageURL_T and ImageURL_S. Each
            // is sent as NULL independently when absent.
            var imageURLParameter = imageURL != null ?
                new ObjectParameter("ImageURL", imageURL) :
                new ObjectParameter("ImageURL", typeof(string));

            var imageURL_TParameter = imageURL_T != null ?
                new ObjectParameter("ImageURL_T", imageURL_T) :
                new ObjectParameter("ImageURL_T", typeof(string));

            var imageURL_SParameter = imageURL_S != null ?
                new ObjectParameter("ImageURL_S", imageURL_S) :
                new ObjectParameter("ImageURL_S", typeof(string));

            var typeParameter = type.HasValue ?
                new ObjectParameter("Type", type) :
                new ObjectParameter("Type", typeof(int));

            // ModuleId is long here, unlike the int filter of the same name in the location list
            // methods. The types follow each import.
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // ToUserId is a separate nullable id. Null is sent as NULL typed long.
            var toUserIdParameter = toUserId.HasValue ?
                new ObjectParameter("ToUserId", toUserId) :
                new ObjectParameter("ToUserId", typeof(long));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The new topic's id comes back in the TopicId output. ErrorCode and ErrorText are
            // filled on refusal.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateModuleTopic", titleParameter, detailParameter, mediaTypeParameter, imageURLParameter, imageURL_TParameter, imageURL_SParameter, typeParameter, moduleIdParameter, userIdParameter, toUserIdParameter, iPAddressParameter, topicId, errorCode, errorText);
        }

        /// <summary>
        /// Updates a topic.
        /// </summary>
        public virtual int USP_UpdateTopicDetail(Nullable<long> topicId, string title, string detail, Nullable<int> mediaType, string imageURL, string imageURL_T, string imageURL_S, Nullable<int> isPicChanged, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var detailParameter = detail != null ?
                new ObjectParameter("Detail", detail) :
                new ObjectParameter("Detail", typeof(string));

            var mediaTypeParameter = mediaType.HasValue ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(int));

            var imageURLParameter = imageURL != null ?
                new ObjectParameter("ImageURL", imageURL) :
                new ObjectParameter("ImageURL", typeof(string));

            var imageURL_TParameter = imageURL_T != null ?
                new ObjectParameter("ImageURL_T", imageURL_T) :
                new ObjectParameter("ImageURL_T", typeof(string));

            var imageURL_SParameter = imageURL_S != null ?
                new ObjectParameter("ImageURL_S", imageURL_S) :
                new ObjectParameter("ImageURL_S", typeof(string));

            // IsPicChanged is an int, not a bool, so the procedure receives a numeric flag.
            var isPicChangedParameter = isPicChanged.HasValue ?
                new ObjectParameter("IsPicChanged", isPicChanged) :
                new ObjectParameter("IsPicChanged", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // UserId goes last among the inputs. The outcome is in Result, ErrorCode and
            // ErrorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateTopicDetail", topicIdParameter, titleParameter, detailParameter, mediaTypeParameter, imageURLParameter, imageURL_TParameter, imageURL_SParameter, isPicChangedParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Deletes a topic of a user.
        /// </summary>
        public virtual int USP_DeleteTopic(Nullable<long> topicId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The topic id comes before the user id. Both are long, so their order must be kept by
            // hand.
            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteTopic", topicIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Publishes or unpublishes a topic; returns the affected row count.
        /// </summary>
        public virtual int USP_UpdateTopicPublishInfo(Nullable<long> userId, Nullable<long> topicId, Nullable<bool> isPublish)
        {
            // Here UserId comes first and TopicId second, the reverse of the delete method just
            // above.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            // A null isPublish is sent as NULL typed bool rather than treated as false.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));

            // There are no outputs; the affected-row count is the only result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateTopicPublishInfo", userIdParameter, topicIdParameter, isPublishParameter);
        }

        /// <summary>
        /// Adds a comment to a topic and returns the new comment row.
        /// </summary>
        public virtual ObjectResult<USP_CreateTopicComment_Result> USP_CreateTopicComment(Nullable<long> userId, Nullable<long> topicId, string commentText, Nullable<int> commentType, string mediaURL, string mediaURL_T, string mediaURL_S, Nullable<int> userTimeStamp, string iPAddress, ObjectParameter commentId, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topicIdParameter = topicId.HasValue ?
                new ObjectParameter("TopicId", topicId) :
                new ObjectParameter("TopicId", typeof(long));

            var commentTextParameter = commentText != null ?
                new ObjectParameter("CommentText", commentText) :
                new ObjectParameter("CommentText", typeof(string));

            // CommentType is an int code. The three media URLs that follow mirror the three image
            // URLs of a topic.
            var commentTypeParameter = commentType.HasValue ?
                new ObjectParameter("CommentType", commentType) :
                new ObjectParameter("CommentType", typeof(int));

            var mediaURLParameter = mediaURL != null ?
                new ObjectParameter("MediaURL", mediaURL) :
                new ObjectParameter("MediaURL", typeof(string));

            var mediaURL_TParameter = mediaURL_T != null ?
                new ObjectParameter("MediaURL_T", mediaURL_T) :
                new ObjectParameter("MediaURL_T", typeof(string));

            var mediaURL_SParameter = mediaURL_S != null ?
                new ObjectParameter("MediaURL_S", mediaURL_S) :
                new ObjectParameter("MediaURL_S", typeof(string));

            // UserTimeStamp is an int supplied by the caller and passed unchanged.
            var userTimeStampParameter = userTimeStamp.HasValue ?
                new ObjectParameter("UserTimeStamp", userTimeStamp) :
                new ObjectParameter("UserTimeStamp", typeof(int));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // This returns rows and also fills CommentId, NotificationId, ErrorCode and ErrorText.
            // Those outputs hold values only after the ObjectResult has been read to the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_CreateTopicComment_Result>("USP_CreateTopicComment", userIdParameter, topicIdParameter, commentTextParameter, commentTypeParameter, mediaURLParameter, mediaURL_TParameter, mediaURL_SParameter, userTimeStampParameter, iPAddressParameter, commentId, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Deletes a comment of a user.
        /// </summary>
        public virtual int USP_DeleteComment(Nullable<long> userId, Nullable<long> commentId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The user id comes first and the comment id second, both long.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var commentIdParameter = commentId.HasValue ?
                new ObjectParameter("CommentId", commentId) :
                new ObjectParameter("CommentId", typeof(long));

            // The deletion outcome is reported in Result, ErrorCode and ErrorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteComment", userIdParameter, commentIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Reads the user's threads, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_MyThreadList_Result> USP_MyThreadList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Only UserId and PageIndex are inputs; PageSize and TotalRecords are written once the
            // rows have been read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_MyThreadList_Result>("USP_MyThreadList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Searches the user's threads, one page at a time.
        /// </summary>
        public virtual ObjectResult<USP_SearchMyThreadList_Result> USP_SearchMyThreadList(Nullable<long> userId, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // SearchText is sent as given; an empty string is not turned into NULL.
            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // As with the other paged methods, the paging outputs are set only after full
            // enumeration.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchMyThreadList_Result>("USP_SearchMyThreadList", userIdParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Reads the user's topics that beats can be redeemed for.
        /// </summary>
        public virtual ObjectResult<USP_GetTopicListForRedeemBeat_Result> USP_GetTopicListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The rows are mapped to USP_GetTopicListForRedeemBeat_Result. PageSize and
            // TotalRecords follow the same read-after-enumeration rule.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTopicListForRedeemBeat_Result>("USP_GetTopicListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    }
}
