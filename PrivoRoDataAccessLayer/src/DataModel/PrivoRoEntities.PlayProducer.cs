/*
 * Exposes stored procedures as methods on the Entity Framework context: procedures that find, list
 * and bookmark performances, and procedures that create, update, publish and delete producer
 * profiles and producer services. Each method turns its nullable arguments into named
 * ObjectParameters. A null argument becomes a typed parameter with no value, so the database
 * receives NULL. The parameters are then handed to ObjectContext.ExecuteFunction. Reading methods
 * return a lazily read ObjectResult of a result type, and writing methods return the int that
 * ExecuteFunction reports. Totals, new ids and error details come back through ObjectParameters
 * that the caller creates, passes in and reads after execution.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using PrivoRo.Models;
using PrivoRo.Utilities;

namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class PrivoRoEntities : DbContext
    {

        /// <summary>
        /// Runs USP_GetFindPerformanceList with optional filters and an optional position, and
        /// returns its rows as an ObjectResult that is read on enumeration and can be enumerated
        /// once. The totalRecords output is filled only after the returned rows have been read to
        /// the end, so reading it before enumerating gives no value. No argument is range-checked
        /// here. The meaning of the int startDate and endDate values and of the isFreeEvent text is
        /// left to the procedure.
        /// </summary>
        public virtual ObjectResult<USP_GetFindPerformanceList_Result> USP_GetFindPerformanceList(Nullable<long> userId, Nullable<long> playId, Nullable<int> moduleType, string isFreeEvent, Nullable<int> startDate, Nullable<int> endDate, Nullable<decimal> latitute, Nullable<decimal> longitude, ObjectParameter totalRecords)
        {
            // If userId is 42, this builds ObjectParameter("UserId", 42L). If userId is null, it
            // builds a parameter typed long with no value, which EF sends as NULL. The name string
            // has to match the parameter name declared on the function import, or the value does
            // not bind.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ? new ObjectParameter("ModuleType", moduleType) : new ObjectParameter("ModuleType", typeof(int));

            // Strings are tested with != null rather than HasValue, so an empty string is sent as
            // empty text and only a null reference becomes NULL.
            var isFreeEventParameter = isFreeEvent != null ? new ObjectParameter("IsFreeEvent", isFreeEvent) : new ObjectParameter("IsFreeEvent", typeof(string));

            var startDateParameter = startDate.HasValue ? new ObjectParameter("StartDate", startDate) : new ObjectParameter("StartDate", typeof(int));

            var endDateParameter = endDate.HasValue ? new ObjectParameter("EndDate", endDate) : new ObjectParameter("EndDate", typeof(int));

            // "Latitute" is the parameter name this call binds to. Changing the string here
            // without changing the model's function import stops the latitude value from reaching
            // the procedure.
            var latituteParameter = latitute.HasValue ? new ObjectParameter("Latitute", latitute) : new ObjectParameter("Latitute", typeof(decimal));

            var longitudeParameter = longitude.HasValue ? new ObjectParameter("Longitude", longitude) : new ObjectParameter("Longitude", typeof(decimal));


            // The cast to IObjectContextAdapter reaches the ObjectContext beneath this DbContext,
            // which is what runs function imports. totalRecords is passed through without being
            // wrapped because the caller owns that ObjectParameter and reads its value afterward.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindPerformanceList_Result>("USP_GetFindPerformanceList", userIdParameter, playIdParameter, moduleTypeParameter, isFreeEventParameter, startDateParameter, endDateParameter, latituteParameter, longitudeParameter, totalRecords);
        }

        /// <summary>
        /// Passes only the user id and play id, and either one may be null and is then sent as
        /// NULL. The returned rows are fetched lazily when the ObjectResult is enumerated.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitPlay_Result> USP_GetLastVisitPlay(Nullable<long> userId, Nullable<long> playId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));


            // This call has no output parameters, so the result set is the only data that comes
            // back.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitPlay_Result>("USP_GetLastVisitPlay", userIdParameter, playIdParameter);
        }

        /// <summary>
        /// Calls the procedure that records an interest entry. mode and interestType are plain
        /// ints, and the procedure decides which values they accept. The non-generic
        /// ExecuteFunction returns a count rather than rows. The new id, the notification id and
        /// any error code and text therefore come back in iD, notificationId, errorCode and
        /// errorText. The caller must create these four and read them after this method returns.
        /// </summary>
        public virtual int USP_AddPerformanceIntoInterestList(Nullable<long> userId, Nullable<int> mode, Nullable<long> playId, Nullable<int> interestType, string iPAddress, ObjectParameter iD, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var modeParameter = mode.HasValue ? new ObjectParameter("Mode", mode) : new ObjectParameter("Mode", typeof(int));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));

            var interestTypeParameter = interestType.HasValue ? new ObjectParameter("InterestType", interestType) : new ObjectParameter("InterestType", typeof(int));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));


            // With no result set to enumerate, the four output parameters hold their values as
            // soon as this call completes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddPerformanceIntoInterestList", userIdParameter, modeParameter, playIdParameter, interestTypeParameter, iPAddressParameter, iD, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Lists a user's performances filtered by type. The same read-to-end rule applies here:
        /// totalRecords is set only after every returned row has been read.
        /// </summary>
        public virtual ObjectResult<USP_GetMyPerformanceList_Result> USP_GetMyPerformanceList(Nullable<long> userId, Nullable<long> playId, Nullable<int> type, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));

            var typeParameter = type.HasValue ? new ObjectParameter("Type", type) : new ObjectParameter("Type", typeof(int));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyPerformanceList_Result>("USP_GetMyPerformanceList", userIdParameter, playIdParameter, typeParameter, totalRecords);
        }

        /// <summary>
        /// Takes the same inputs as USP_GetMyPerformanceList plus searchText. A null searchText is
        /// sent as NULL and an empty one as empty text, and the procedure may handle those two
        /// cases differently. totalRecords is filled after the rows are fully read.
        /// </summary>
        public virtual ObjectResult<USP_GetSearchMyPerformanceList_Result> USP_GetSearchMyPerformanceList(Nullable<long> userId, Nullable<long> playId, string searchText, Nullable<int> type, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));

            var searchTextParameter = searchText != null ? new ObjectParameter("SearchText", searchText) : new ObjectParameter("SearchText", typeof(string));

            var typeParameter = type.HasValue ? new ObjectParameter("Type", type) : new ObjectParameter("Type", typeof(int));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSearchMyPerformanceList_Result>("USP_GetSearchMyPerformanceList", userIdParameter, playIdParameter, searchTextParameter, typeParameter, totalRecords);
        }
        /// <summary>
        /// Adds artistId to the user and play ids. All three are optional and sent as NULL when
        /// absent. The totalRecords output follows the same read-to-end rule as the other list
        /// methods.
        /// </summary>
        public virtual ObjectResult<USP_GetLineUpPerformanceList_Result> USP_GetLineUpPerformanceList(Nullable<long> userId, Nullable<long> artistId, Nullable<long> playId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var artistIdParameter = artistId.HasValue ? new ObjectParameter("ArtistId", artistId) : new ObjectParameter("ArtistId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLineUpPerformanceList_Result>("USP_GetLineUpPerformanceList", userIdParameter, artistIdParameter, playIdParameter, totalRecords);
        }

        /// <summary>
        /// Takes the same three optional ids as the lineup list. The output ObjectParameter, here
        /// called totalRecord, is passed through unchanged, so the caller must build it with the
        /// name this function import declares.
        /// </summary>
        public virtual ObjectResult<USP_GetUserPlayList_ForRedeemBeat_Result> USP_GetUserPlayList_ForRedeemBeat(Nullable<long> userId, Nullable<long> artistId, Nullable<long> playId, ObjectParameter totalRecord)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var artistIdParameter = artistId.HasValue ? new ObjectParameter("ArtistId", artistId) : new ObjectParameter("ArtistId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserPlayList_ForRedeemBeat_Result>("USP_GetUserPlayList_ForRedeemBeat", userIdParameter, artistIdParameter, playIdParameter, totalRecord);
        }

        /// <summary>
        /// Takes only a user id. A null id reaches the procedure as NULL, and the procedure alone
        /// decides which rows that yields.
        /// </summary>
        public virtual ObjectResult<USP_GetListServiceDetail_Result> USP_GetListServiceDetail(Nullable<long> userId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetListServiceDetail_Result>("USP_GetListServiceDetail", userIdParameter);
        }

        /// <summary>
        /// Same shape as USP_GetListServiceDetail: one optional user id and a lazily read result
        /// set, with no output parameters.
        /// </summary>
        public virtual ObjectResult<USP_GetServiceMasterList_Result> USP_GetServiceMasterList(Nullable<long> userId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetServiceMasterList_Result>("USP_GetServiceMasterList", userIdParameter);
        }

        /// <summary>
        /// Sends fourteen inputs in one call. emailId, phoneNumberId and locationId are passed as
        /// long ids rather than as text. The non-generic ExecuteFunction returns a count, so
        /// success must be judged from errorCode and errorText. The id of the created profile is
        /// read from producerProfileId after the call.
        /// </summary>
        public virtual int USP_CreateUserProducerProfile(Nullable<long> userId, string companyName, string companyDetail, Nullable<bool> useProfilePic, string profilePicURL, string profileImageURL_T, Nullable<long> emailId, Nullable<long> phoneNumberId, Nullable<long> locationId, string linkedInProfileId, string facebookProfileId, string websiteLink, string otherLink, string iPAddress, ObjectParameter producerProfileId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var companyNameParameter = companyName != null ? new ObjectParameter("CompanyName", companyName) : new ObjectParameter("CompanyName", typeof(string));

            var companyDetailParameter = companyDetail != null ? new ObjectParameter("CompanyDetail", companyDetail) : new ObjectParameter("CompanyDetail", typeof(string));

            // A null useProfilePic becomes a bool-typed parameter with no value, so the procedure
            // receives NULL. That is distinct from false.
            var useProfilePicParameter = useProfilePic.HasValue ? new ObjectParameter("UseProfilePic", useProfilePic) : new ObjectParameter("UseProfilePic", typeof(bool));

            var profilePicURLParameter = profilePicURL != null ? new ObjectParameter("ProfilePicURL", profilePicURL) : new ObjectParameter("ProfilePicURL", typeof(string));

            var profileImageURL_TParameter = profileImageURL_T != null ? new ObjectParameter("ProfileImageURL_T", profileImageURL_T) : new ObjectParameter("ProfileImageURL_T", typeof(string));

            var emailIdParameter = emailId.HasValue ? new ObjectParameter("EmailId", emailId) : new ObjectParameter("EmailId", typeof(long));

            var phoneNumberIdParameter = phoneNumberId.HasValue ? new ObjectParameter("PhoneNumberId", phoneNumberId) : new ObjectParameter("PhoneNumberId", typeof(long));

            var locationIdParameter = locationId.HasValue ? new ObjectParameter("LocationId", locationId) : new ObjectParameter("LocationId", typeof(long));

            var linkedInProfileIdParameter = linkedInProfileId != null ? new ObjectParameter("LinkedInProfileId", linkedInProfileId) : new ObjectParameter("LinkedInProfileId", typeof(string));

            var facebookProfileIdParameter = facebookProfileId != null ? new ObjectParameter("FacebookProfileId", facebookProfileId) : new ObjectParameter("FacebookProfileId", typeof(string));

            var websiteLinkParameter = websiteLink != null ? new ObjectParameter("WebsiteLink", websiteLink) : new ObjectParameter("WebsiteLink", typeof(string));

            var otherLinkParameter = otherLink != null ? new ObjectParameter("OtherLink", otherLink) : new ObjectParameter("OtherLink", typeof(string));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));


            // The int returned here is what ExecuteFunction reports, not the procedure's outcome.
            // Callers should check the three output parameters instead.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateUserProducerProfile", userIdParameter, companyNameParameter, companyDetailParameter, useProfilePicParameter, profilePicURLParameter, profileImageURL_TParameter, emailIdParameter, phoneNumberIdParameter, locationIdParameter, linkedInProfileIdParameter, facebookProfileIdParameter, websiteLinkParameter, otherLinkParameter, iPAddressParameter, producerProfileId, errorCode, errorText);
        }
        /// <summary>
        /// Differs from the create call in three ways. It takes producerProfileId as an input,
        /// takes isProfilePicChanged instead of useProfilePic, and reports through result instead
        /// of returning a new id. Every field is sent on every call, so a null argument sends NULL
        /// for that field. Whether NULL means "keep the old value" is decided by the procedure, not
        /// here.
        /// </summary>
        public virtual int USP_UpdateProducerProfile(Nullable<long> producerProfileId, Nullable<long> userId, string companyName, string companyDetail, string profilePicURL, string profileImageURL_T, Nullable<long> emailId, Nullable<long> phoneNumberId, Nullable<long> locationId, string linkedInProfileId, string facebookProfileId, string websiteLink, string otherLink, string iPAddress, Nullable<bool> isProfilePicChanged, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var producerProfileIdParameter = producerProfileId.HasValue ? new ObjectParameter("ProducerProfileId", producerProfileId) : new ObjectParameter("ProducerProfileId", typeof(long));

            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var companyNameParameter = companyName != null ? new ObjectParameter("CompanyName", companyName) : new ObjectParameter("CompanyName", typeof(string));

            var companyDetailParameter = companyDetail != null ? new ObjectParameter("CompanyDetail", companyDetail) : new ObjectParameter("CompanyDetail", typeof(string));

            var profilePicURLParameter = profilePicURL != null ? new ObjectParameter("ProfilePicURL", profilePicURL) : new ObjectParameter("ProfilePicURL", typeof(string));

            var profileImageURL_TParameter = profileImageURL_T != null ? new ObjectParameter("ProfileImageURL_T", profileImageURL_T) : new ObjectParameter("ProfileImageURL_T", typeof(string));

            var emailIdParameter = emailId.HasValue ? new ObjectParameter("EmailId", emailId) : new ObjectParameter("EmailId", typeof(long));

            var phoneNumberIdParameter = phoneNumberId.HasValue ? new ObjectParameter("PhoneNumberId", phoneNumberId) : new ObjectParameter("PhoneNumberId", typeof(long));

            var locationIdParameter = locationId.HasValue ? new ObjectParameter("LocationId", locationId) : new ObjectParameter("LocationId", typeof(long));

            var linkedInProfileIdParameter = linkedInProfileId != null ? new ObjectParameter("LinkedInProfileId", linkedInProfileId) : new ObjectParameter("LinkedInProfileId", typeof(string));

            var facebookProfileIdParameter = facebookProfileId != null ? new ObjectParameter("FacebookProfileId", facebookProfileId) : new ObjectParameter("FacebookProfileId", typeof(string));

            var websiteLinkParameter = websiteLink != null ? new ObjectParameter("WebsiteLink", websiteLink) : new ObjectParameter("WebsiteLink", typeof(string));

            var otherLinkParameter = otherLink != null ? new ObjectParameter("OtherLink", otherLink) : new ObjectParameter("OtherLink", typeof(string));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // A null isProfilePicChanged is sent as NULL and a false value as false. The procedure
            // receives these as two different inputs.
            var isProfilePicChangedParameter = isProfilePicChanged.HasValue ? new ObjectParameter("IsProfilePicChanged", isProfilePicChanged) : new ObjectParameter("IsProfilePicChanged", typeof(bool));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateProducerProfile", producerProfileIdParameter, userIdParameter, companyNameParameter, companyDetailParameter, profilePicURLParameter, profileImageURL_TParameter, emailIdParameter, phoneNumberIdParameter, locationIdParameter, linkedInProfileIdParameter, facebookProfileIdParameter, websiteLinkParameter, otherLinkParameter, iPAddressParameter, isProfilePicChangedParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// The only write method here with no output parameters. The int from ExecuteFunction is
        /// the only feedback a caller gets. A null isPublish is sent as NULL.
        /// </summary>
        public virtual int USP_UpdateProducerServicePublishInfo(Nullable<long> userId, Nullable<long> producerServiceId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerServiceIdParameter = producerServiceId.HasValue ? new ObjectParameter("ProducerServiceId", producerServiceId) : new ObjectParameter("ProducerServiceId", typeof(long));

            var isPublishParameter = isPublish.HasValue ? new ObjectParameter("IsPublish", isPublish) : new ObjectParameter("IsPublish", typeof(bool));


            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateProducerServicePublishInfo", userIdParameter, producerServiceIdParameter, isPublishParameter);
        }

        /// <summary>
        /// producerServiceId comes before userId in both the signature and the call, unlike the
        /// other service methods, where userId comes first. Callers passing positional arguments
        /// must keep to this order, since both are long? and a swap compiles.
        /// </summary>
        public virtual int USP_DeleteProducerService(Nullable<long> producerServiceId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var producerServiceIdParameter = producerServiceId.HasValue ? new ObjectParameter("ProducerServiceId", producerServiceId) : new ObjectParameter("ProducerServiceId", typeof(long));

            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));


            // result, errorCode and errorText are filled once this call completes. The caller must
            // create each one and check it to learn whether the delete took place.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteProducerService", producerServiceIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// producerId is a long while serviceId is an int, so the two ids are not interchangeable.
        /// serviceName and serviceDetail are sent exactly as given, with only a null reference
        /// becoming NULL.
        /// </summary>
        public virtual int USP_CreateProducerService(Nullable<long> userId, Nullable<long> producerId, Nullable<int> serviceId, string serviceName, string serviceDetail, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var serviceIdParameter = serviceId.HasValue ? new ObjectParameter("ServiceId", serviceId) : new ObjectParameter("ServiceId", typeof(int));

            var serviceNameParameter = serviceName != null ? new ObjectParameter("ServiceName", serviceName) : new ObjectParameter("ServiceName", typeof(string));

            var serviceDetailParameter = serviceDetail != null ? new ObjectParameter("ServiceDetail", serviceDetail) : new ObjectParameter("ServiceDetail", typeof(string));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));


            // The output parameters follow the input parameters in the call. The outcome is read
            // from result, errorCode and errorText, not from the returned int.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateProducerService", userIdParameter, producerIdParameter, serviceIdParameter, serviceNameParameter, serviceDetailParameter, iPAddressParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Identifies the service by producerServiceId and, unlike the create call, takes no
        /// iPAddress and no producerId. The outcome comes back through result, errorCode and
        /// errorText.
        /// </summary>
        public virtual int USP_UpdateProducerService(Nullable<long> userId, Nullable<long> producerServiceId, Nullable<int> serviceId, string serviceName, string serviceDetail, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerServiceIdParameter = producerServiceId.HasValue ? new ObjectParameter("ProducerServiceId", producerServiceId) : new ObjectParameter("ProducerServiceId", typeof(long));

            var serviceIdParameter = serviceId.HasValue ? new ObjectParameter("ServiceId", serviceId) : new ObjectParameter("ServiceId", typeof(int));

            var serviceNameParameter = serviceName != null ? new ObjectParameter("ServiceName", serviceName) : new ObjectParameter("ServiceName", typeof(string));

            var serviceDetailParameter = serviceDetail != null ? new ObjectParameter("ServiceDetail", serviceDetail) : new ObjectParameter("ServiceDetail", typeof(string));


            // As with the other writes, the returned int is the count ExecuteFunction reports. The
            // caller reads the output parameters to learn whether the update applied.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateProducerService", userIdParameter, producerServiceIdParameter, serviceIdParameter, serviceNameParameter, serviceDetailParameter, result, errorCode, errorText);
        }
    }
}
