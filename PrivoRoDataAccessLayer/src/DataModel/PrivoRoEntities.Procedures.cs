/*
 * Exposes a set of stored procedures as methods on the Entity Framework 6 context. Each method
 * turns its CLR arguments into named ObjectParameter objects and hands them to
 * ObjectContext.ExecuteFunction, reached through the IObjectContextAdapter view of this DbContext.
 * A present value is sent as it is, while a null string or an empty Nullable becomes a parameter
 * that only declares its type, so the procedure receives a database null. Procedures that return
 * rows yield an ObjectResult of a matching result type; the others return the count from
 * ExecuteFunction and report back through ObjectParameter arguments the caller creates, whose
 * Value is read after the call. The methods share nothing but the context and its connection.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;

namespace PrivoRo.DataAccessLayer.DataModel
{
	public partial class PrivoRoEntities : DbContext
	{
		/// <summary>
		/// pageSize and totalRecords arrive as ObjectParameter objects the caller builds, named to
		/// match the function import's parameters. The rows stream from an open data reader, so
		/// their output values are only reliable once the returned rows have been read to the end
		/// or the result has been disposed.
		/// </summary>
		public virtual ObjectResult<USP_GetSerachFavouriteArticlesList_Result> USP_GetSerachFavouriteArticlesList(Nullable<long> userId, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
		{
			// An empty userId becomes a parameter that carries only its type, long, so EF can
			// still emit a typed null; a userId of 0 is not empty and is sent as 0.
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			// Only null counts as missing here; an empty string is a real value and goes to the
			// procedure unchanged.
			var searchTextParameter = searchText != null ?
				new ObjectParameter("SearchText", searchText) :
				new ObjectParameter("SearchText", typeof(string));
	
			var pageIndexParameter = pageIndex.HasValue ?
				new ObjectParameter("PageIndex", pageIndex) :
				new ObjectParameter("PageIndex", typeof(int));
	
			// The cast reaches the ObjectContext that DbContext wraps. The ObjectResult it returns
			// can be enumerated only once, and a second enumeration throws.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSerachFavouriteArticlesList_Result>("USP_GetSerachFavouriteArticlesList", userIdParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
		}
	
		/// <summary>
		/// Returns the count from ExecuteFunction, not rows. The new meeting and notification
		/// identifiers and any error code and text come back only through the four caller-supplied
		/// ObjectParameter arguments, which the caller reads after this returns.
		/// </summary>
		public virtual int USP_CreateScheduleMeetingDetail(Nullable<long> userId, Nullable<int> scheduleDate, Nullable<int> scheduleTime, Nullable<long> emailId, Nullable<long> phoneId, string companyName, string notes, Nullable<long> spaceId, string spaceTitle, ObjectParameter scheduleMeetingId, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			// ScheduleDate and ScheduleTime travel as plain ints, so whatever form the caller
			// encodes them in reaches the procedure untouched.
			var scheduleDateParameter = scheduleDate.HasValue ?
				new ObjectParameter("ScheduleDate", scheduleDate) :
				new ObjectParameter("ScheduleDate", typeof(int));
	
			var scheduleTimeParameter = scheduleTime.HasValue ?
				new ObjectParameter("ScheduleTime", scheduleTime) :
				new ObjectParameter("ScheduleTime", typeof(int));
	
			var emailIdParameter = emailId.HasValue ?
				new ObjectParameter("EmailId", emailId) :
				new ObjectParameter("EmailId", typeof(long));
	
			var phoneIdParameter = phoneId.HasValue ?
				new ObjectParameter("PhoneId", phoneId) :
				new ObjectParameter("PhoneId", typeof(long));
	
			// CompanyName and Notes follow the string rule: null sends a database null, "" sends
			// an empty string.
			var companyNameParameter = companyName != null ?
				new ObjectParameter("CompanyName", companyName) :
				new ObjectParameter("CompanyName", typeof(string));
	
			var notesParameter = notes != null ?
				new ObjectParameter("Notes", notes) :
				new ObjectParameter("Notes", typeof(string));
	
			var spaceIdParameter = spaceId.HasValue ?
				new ObjectParameter("SpaceId", spaceId) :
				new ObjectParameter("SpaceId", typeof(long));
	
			var spaceTitleParameter = spaceTitle != null ?
				new ObjectParameter("SpaceTitle", spaceTitle) :
				new ObjectParameter("SpaceTitle", typeof(string));
	
			// The nine built inputs and the caller's four output parameters go in one argument
			// list; EF binds them by name, so each caller-supplied parameter must carry the name
			// the function import declares.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateScheduleMeetingDetail", userIdParameter, scheduleDateParameter, scheduleTimeParameter, emailIdParameter, phoneIdParameter, companyNameParameter, notesParameter, spaceIdParameter, spaceTitleParameter, scheduleMeetingId, notificationId, errorCode, errorText);
		}
	
		/// <summary>
		/// selectedDate is passed as a Nullable int rather than a DateTime, matching the int-typed
		/// date used by USP_CreateScheduleMeetingDetail.
		/// </summary>
		public virtual ObjectResult<USP_GetAailableTimeForSelectedDate_Result> USP_GetAailableTimeForSelectedDate(Nullable<long> userId, Nullable<long> spaceId, Nullable<int> selectedDate)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var spaceIdParameter = spaceId.HasValue ?
				new ObjectParameter("SpaceId", spaceId) :
				new ObjectParameter("SpaceId", typeof(long));
	
			var selectedDateParameter = selectedDate.HasValue ?
				new ObjectParameter("SelectedDate", selectedDate) :
				new ObjectParameter("SelectedDate", typeof(int));
	
			// Rows are materialized as USP_GetAailableTimeForSelectedDate_Result objects while the
			// caller enumerates; there are no output parameters, so nothing has to be read
			// afterwards.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetAailableTimeForSelectedDate_Result>("USP_GetAailableTimeForSelectedDate", userIdParameter, spaceIdParameter, selectedDateParameter);
		}
	
		/// <summary>
		/// With both arguments empty the procedure still runs, receiving two typed database nulls
		/// instead of being skipped.
		/// </summary>
		public virtual ObjectResult<USP_GetSuggestedDateTimeToMeet_Result> USP_GetSuggestedDateTimeToMeet(Nullable<long> userId, Nullable<long> spaceId)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var spaceIdParameter = spaceId.HasValue ?
				new ObjectParameter("SpaceId", spaceId) :
				new ObjectParameter("SpaceId", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSuggestedDateTimeToMeet_Result>("USP_GetSuggestedDateTimeToMeet", userIdParameter, spaceIdParameter);
		}
	
		/// <summary>
		/// Takes three long keys; any of them may be empty, and each empty one is sent as a typed
		/// null of type long.
		/// </summary>
		public virtual ObjectResult<USP_GetSpaceDetail_Notification_WithMeetingId_Result> USP_GetSpaceDetail_Notification_WithMeetingId(Nullable<long> userId, Nullable<long> spaceId, Nullable<long> meetingId)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var spaceIdParameter = spaceId.HasValue ?
				new ObjectParameter("SpaceId", spaceId) :
				new ObjectParameter("SpaceId", typeof(long));
	
			var meetingIdParameter = meetingId.HasValue ?
				new ObjectParameter("MeetingId", meetingId) :
				new ObjectParameter("MeetingId", typeof(long));
	
			// Returns the rows of USP_GetSpaceDetail_Notification_WithMeetingId_Result; the caller
			// owns the open reader until it finishes enumerating or disposes the result.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSpaceDetail_Notification_WithMeetingId_Result>("USP_GetSpaceDetail_Notification_WithMeetingId", userIdParameter, spaceIdParameter, meetingIdParameter);
		}
	
		/// <summary>
		/// albumCode is the only lookup key. A null code is not rejected here; it is sent as a
		/// database null, and what comes back then depends on the procedure.
		/// </summary>
		public virtual ObjectResult<USP_GetQRCodeAlbumDetail_Result> USP_GetQRCodeAlbumDetail(string albumCode)
		{
			var albumCodeParameter = albumCode != null ?
				new ObjectParameter("AlbumCode", albumCode) :
				new ObjectParameter("AlbumCode", typeof(string));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetQRCodeAlbumDetail_Result>("USP_GetQRCodeAlbumDetail", albumCodeParameter);
		}
	
		/// <summary>
		/// mode is forwarded as an int with no range check, so any value the caller passes reaches
		/// the procedure. The created or affected identifier comes back in iD, alongside errorCode
		/// and errorText.
		/// </summary>
		public virtual int USP_AddOrRemoveAlbumFavoriteList(Nullable<long> userId, Nullable<int> mode, Nullable<long> albumId, Nullable<long> subModuleId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var modeParameter = mode.HasValue ?
				new ObjectParameter("Mode", mode) :
				new ObjectParameter("Mode", typeof(int));
	
			var albumIdParameter = albumId.HasValue ?
				new ObjectParameter("AlbumId", albumId) :
				new ObjectParameter("AlbumId", typeof(long));
	
			var subModuleIdParameter = subModuleId.HasValue ?
				new ObjectParameter("SubModuleId", subModuleId) :
				new ObjectParameter("SubModuleId", typeof(long));
	
			// IPAddress is passed as a plain string; no format check is made before it is sent.
			var iPAddressParameter = iPAddress != null ?
				new ObjectParameter("IPAddress", iPAddress) :
				new ObjectParameter("IPAddress", typeof(string));
	
			// The int result is the count from ExecuteFunction; the status of the add or remove
			// has to be taken from errorCode and errorText after the call.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddOrRemoveAlbumFavoriteList", userIdParameter, modeParameter, albumIdParameter, subModuleIdParameter, iPAddressParameter, iD, errorCode, errorText);
		}
	
		/// <summary>
		/// Same shape as USP_GetAlbumList_CMLibrary_Favorite below: one long key, rows back, and
		/// only the function name and result type differ.
		/// </summary>
		public virtual ObjectResult<USP_GetAlbumList_CMLibrary_Result> USP_GetAlbumList_CMLibrary(Nullable<long> userId)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetAlbumList_CMLibrary_Result>("USP_GetAlbumList_CMLibrary", userIdParameter);
		}
	
		/// <summary>
		/// An empty userId yields a typed null rather than an exception, so an unauthenticated
		/// caller still produces a query.
		/// </summary>
		public virtual ObjectResult<USP_GetAlbumList_CMLibrary_Favorite_Result> USP_GetAlbumList_CMLibrary_Favorite(Nullable<long> userId)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetAlbumList_CMLibrary_Favorite_Result>("USP_GetAlbumList_CMLibrary_Favorite", userIdParameter);
		}
	
		/// <summary>
		/// The authentication token is the only input; the outcome is read from result.Value after
		/// the call, since the returned int is only the count from ExecuteFunction.
		/// </summary>
		public virtual int USP_DeleteAccount(string authenticationToken, ObjectParameter result)
		{
			var authenticationTokenParameter = authenticationToken != null ?
				new ObjectParameter("AuthenticationToken", authenticationToken) :
				new ObjectParameter("AuthenticationToken", typeof(string));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteAccount", authenticationTokenParameter, result);
		}
	
		/// <summary>
		/// Returns the rows of USP_GetAlbumList_ToWriteNFC_Result for one user, read from an open
		/// reader that can be enumerated once.
		/// </summary>
		public virtual ObjectResult<USP_GetAlbumList_ToWriteNFC_Result> USP_GetAlbumList_ToWriteNFC(Nullable<long> userId)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetAlbumList_ToWriteNFC_Result>("USP_GetAlbumList_ToWriteNFC", userIdParameter);
		}
	
		/// <summary>
		/// albumId is a Nullable int here, unlike the long album identifiers elsewhere in this
		/// class, so values above int.MaxValue cannot be passed through this method.
		/// </summary>
		public virtual int USP_SaveNFCAblumLinkDetail(string nFCID, Nullable<int> albumId, string linkHasKey, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var nFCIDParameter = nFCID != null ?
				new ObjectParameter("NFCID", nFCID) :
				new ObjectParameter("NFCID", typeof(string));
	
			var albumIdParameter = albumId.HasValue ?
				new ObjectParameter("AlbumId", albumId) :
				new ObjectParameter("AlbumId", typeof(int));
	
			// LinkHasKey is sent under exactly that parameter name, so the function import must
			// use the same spelling for the binding to succeed.
			var linkHasKeyParameter = linkHasKey != null ?
				new ObjectParameter("LinkHasKey", linkHasKey) :
				new ObjectParameter("LinkHasKey", typeof(string));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SaveNFCAblumLinkDetail", nFCIDParameter, albumIdParameter, linkHasKeyParameter, iD, errorCode, errorText);
		}

        /// <summary>
        /// Uses the same iD, errorCode and errorText outputs as USP_SaveNFCAblumLinkDetail, with
        /// only the NFC identifier as input.
        /// </summary>
        public virtual int USP_SaveNFCUID(string nFCID, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var nFCIDParameter = nFCID != null ?
                new ObjectParameter("NFCID", nFCID) :
                new ObjectParameter("NFCID", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_SaveNFCUID", nFCIDParameter, iD, errorCode, errorText);
        }

        /// <summary>
        /// Looks an album up by its hash key rather than by albumCode; a null key is sent as a
        /// database null.
        /// </summary>
        public virtual ObjectResult<USP_GetQRCodeAlbumDetailByHashKey_Result> USP_GetQRCodeAlbumDetailByHashKey(string albumHashKey)
		{
			var albumHashKeyParameter = albumHashKey != null ?
				new ObjectParameter("AlbumHashKey", albumHashKey) :
				new ObjectParameter("AlbumHashKey", typeof(string));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetQRCodeAlbumDetailByHashKey_Result>("USP_GetQRCodeAlbumDetailByHashKey", albumHashKeyParameter);
		}
	
		/// <summary>
		/// Thirteen inputs are built here and three outputs are supplied by the caller. A null flag
		/// sends a database null rather than false, so an empty isProfilePicChanged reaches the
		/// procedure as something other than false.
		/// </summary>
		public virtual int USP_CreateEditUserArtistProfile(Nullable<long> userId, Nullable<long> arstistProfileId, string title, string myStatus, Nullable<int> profileMediaType, string profileMediaUrl, Nullable<bool> isProfilePicChanged, string profileHeader, string profileDetail, Nullable<bool> enableMessages, Nullable<bool> enableDonation, string skills, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var arstistProfileIdParameter = arstistProfileId.HasValue ?
				new ObjectParameter("ArstistProfileId", arstistProfileId) :
				new ObjectParameter("ArstistProfileId", typeof(long));
	
			var titleParameter = title != null ?
				new ObjectParameter("Title", title) :
				new ObjectParameter("Title", typeof(string));
	
			var myStatusParameter = myStatus != null ?
				new ObjectParameter("MyStatus", myStatus) :
				new ObjectParameter("MyStatus", typeof(string));
	
			var profileMediaTypeParameter = profileMediaType.HasValue ?
				new ObjectParameter("ProfileMediaType", profileMediaType) :
				new ObjectParameter("ProfileMediaType", typeof(int));
	
			var profileMediaUrlParameter = profileMediaUrl != null ?
				new ObjectParameter("ProfileMediaUrl", profileMediaUrl) :
				new ObjectParameter("ProfileMediaUrl", typeof(string));
	
			// Nullable bool flags use typeof(bool) for the empty case so the typed null matches
			// the declared bit-like parameter.
			var isProfilePicChangedParameter = isProfilePicChanged.HasValue ?
				new ObjectParameter("IsProfilePicChanged", isProfilePicChanged) :
				new ObjectParameter("IsProfilePicChanged", typeof(bool));
	
			var profileHeaderParameter = profileHeader != null ?
				new ObjectParameter("ProfileHeader", profileHeader) :
				new ObjectParameter("ProfileHeader", typeof(string));
	
			var profileDetailParameter = profileDetail != null ?
				new ObjectParameter("ProfileDetail", profileDetail) :
				new ObjectParameter("ProfileDetail", typeof(string));
	
			var enableMessagesParameter = enableMessages.HasValue ?
				new ObjectParameter("EnableMessages", enableMessages) :
				new ObjectParameter("EnableMessages", typeof(bool));
	
			var enableDonationParameter = enableDonation.HasValue ?
				new ObjectParameter("EnableDonation", enableDonation) :
				new ObjectParameter("EnableDonation", typeof(bool));
	
			var skillsParameter = skills != null ?
				new ObjectParameter("Skills", skills) :
				new ObjectParameter("Skills", typeof(string));
	
			var iPAddressParameter = iPAddress != null ?
				new ObjectParameter("IPAddress", iPAddress) :
				new ObjectParameter("IPAddress", typeof(string));
	
			// The argument list follows the method signature, inputs first and then result,
			// errorCode and errorText; binding is still by parameter name.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateEditUserArtistProfile", userIdParameter, arstistProfileIdParameter, titleParameter, myStatusParameter, profileMediaTypeParameter, profileMediaUrlParameter, isProfilePicChangedParameter, profileHeaderParameter, profileDetailParameter, enableMessagesParameter, enableDonationParameter, skillsParameter, iPAddressParameter, result, errorCode, errorText);
		}
	
		/// <summary>
		/// Either flag may be left empty, and each empty one is sent as a typed null instead of
		/// false.
		/// </summary>
		public virtual int USP_EnableDisableSettings(Nullable<long> userId, Nullable<long> artistProfileId, Nullable<bool> enableMessage, Nullable<bool> enableDonation, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var artistProfileIdParameter = artistProfileId.HasValue ?
				new ObjectParameter("ArtistProfileId", artistProfileId) :
				new ObjectParameter("ArtistProfileId", typeof(long));
	
			var enableMessageParameter = enableMessage.HasValue ?
				new ObjectParameter("EnableMessage", enableMessage) :
				new ObjectParameter("EnableMessage", typeof(bool));
	
			var enableDonationParameter = enableDonation.HasValue ?
				new ObjectParameter("EnableDonation", enableDonation) :
				new ObjectParameter("EnableDonation", typeof(bool));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_EnableDisableSettings", userIdParameter, artistProfileIdParameter, enableMessageParameter, enableDonationParameter, result, errorCode, errorText);
		}
	
		/// <summary>
		/// type and mediaType are forwarded as ints without validation; both media URL strings may
		/// be null and are then sent as database nulls.
		/// </summary>
		public virtual int USP_UpdateBanner(Nullable<long> userId, Nullable<long> artistProfileId, Nullable<int> type, Nullable<int> mediaType, string mediaURL, string mediaThumb_URL, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var artistProfileIdParameter = artistProfileId.HasValue ?
				new ObjectParameter("ArtistProfileId", artistProfileId) :
				new ObjectParameter("ArtistProfileId", typeof(long));
	
			var typeParameter = type.HasValue ?
				new ObjectParameter("Type", type) :
				new ObjectParameter("Type", typeof(int));
	
			var mediaTypeParameter = mediaType.HasValue ?
				new ObjectParameter("MediaType", mediaType) :
				new ObjectParameter("MediaType", typeof(int));
	
			var mediaURLParameter = mediaURL != null ?
				new ObjectParameter("MediaURL", mediaURL) :
				new ObjectParameter("MediaURL", typeof(string));
	
			var mediaThumb_URLParameter = mediaThumb_URL != null ?
				new ObjectParameter("MediaThumb_URL", mediaThumb_URL) :
				new ObjectParameter("MediaThumb_URL", typeof(string));
	
			// The caller reads result, errorCode and errorText after this returns; the int value
			// itself is only the count from ExecuteFunction.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateBanner", userIdParameter, artistProfileIdParameter, typeParameter, mediaTypeParameter, mediaURLParameter, mediaThumb_URLParameter, result, errorCode, errorText);
		}
	
		/// <summary>
		/// source is a Nullable long like the two identifiers, and an empty one is sent as a typed
		/// null.
		/// </summary>
		public virtual ObjectResult<USP_GetArtistProfile_Result> USP_GetArtistProfile(Nullable<long> userId, Nullable<long> artistProfileId, Nullable<long> source)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var artistProfileIdParameter = artistProfileId.HasValue ?
				new ObjectParameter("ArtistProfileId", artistProfileId) :
				new ObjectParameter("ArtistProfileId", typeof(long));
	
			var sourceParameter = source.HasValue ?
				new ObjectParameter("Source", source) :
				new ObjectParameter("Source", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetArtistProfile_Result>("USP_GetArtistProfile", userIdParameter, artistProfileIdParameter, sourceParameter);
		}
	
		/// <summary>
		/// amountPerMonth is typed as double, so an empty amount arrives as a typed null of type
		/// double rather than 0.
		/// </summary>
		public virtual int USP_CreateEditDonationPlan(Nullable<long> userId, Nullable<long> arstistProfileId, Nullable<long> donationPlanId, string title, string description, Nullable<int> lutePerMonth, Nullable<int> minMonthSupport, Nullable<double> amountPerMonth, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
		{
			var userIdParameter = userId.HasValue ?
				new ObjectParameter("UserId", userId) :
				new ObjectParameter("UserId", typeof(long));
	
			var arstistProfileIdParameter = arstistProfileId.HasValue ?
				new ObjectParameter("ArstistProfileId", arstistProfileId) :
				new ObjectParameter("ArstistProfileId", typeof(long));
	
			var donationPlanIdParameter = donationPlanId.HasValue ?
				new ObjectParameter("DonationPlanId", donationPlanId) :
				new ObjectParameter("DonationPlanId", typeof(long));
	
			var titleParameter = title != null ?
				new ObjectParameter("Title", title) :
				new ObjectParameter("Title", typeof(string));
	
			var descriptionParameter = description != null ?
				new ObjectParameter("Description", description) :
				new ObjectParameter("Description", typeof(string));
	
			var lutePerMonthParameter = lutePerMonth.HasValue ?
				new ObjectParameter("LutePerMonth", lutePerMonth) :
				new ObjectParameter("LutePerMonth", typeof(int));
	
			var minMonthSupportParameter = minMonthSupport.HasValue ?
				new ObjectParameter("MinMonthSupport", minMonthSupport) :
				new ObjectParameter("MinMonthSupport", typeof(int));
	
			// Unlike the int fields above it, this parameter keeps double precision all the way to
			// the procedure.
			var amountPerMonthParameter = amountPerMonth.HasValue ?
				new ObjectParameter("AmountPerMonth", amountPerMonth) :
				new ObjectParameter("AmountPerMonth", typeof(double));
	
			var iPAddressParameter = iPAddress != null ?
				new ObjectParameter("IPAddress", iPAddress) :
				new ObjectParameter("IPAddress", typeof(string));
	
			// Nine built inputs are followed by the caller's result, errorCode and errorText,
			// which are read after the call returns.
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateEditDonationPlan", userIdParameter, arstistProfileIdParameter, donationPlanIdParameter, titleParameter, descriptionParameter, lutePerMonthParameter, minMonthSupportParameter, amountPerMonthParameter, iPAddressParameter, result, errorCode, errorText);
		}
	
		/// <summary>
		/// Takes a single long key and returns the rows of USP_GetDonationDetail_Result; an empty
		/// key is sent as a typed database null.
		/// </summary>
		public virtual ObjectResult<USP_GetDonationDetail_Result> USP_GetDonationDetail(Nullable<long> donationPlanId)
		{
			var donationPlanIdParameter = donationPlanId.HasValue ?
				new ObjectParameter("DonationPlanId", donationPlanId) :
				new ObjectParameter("DonationPlanId", typeof(long));
	
			return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetDonationDetail_Result>("USP_GetDonationDetail", donationPlanIdParameter);
		}
	}
}
