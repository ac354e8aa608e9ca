/*
 * Runs the database stored procedures for patronage profiles, donations, artist and patronage
 * lists, message windows, band member requests, follows and lute wallets, each through one method
 * of the shared context. Every method wraps each argument in an ObjectParameter named as the
 * procedure expects; an argument with no value becomes a parameter typed for that argument but
 * holding no value, which the database receives as NULL. The parameters go to the ObjectContext
 * beneath the DbContext, reached through IObjectContextAdapter. Methods with a result type return
 * an ObjectResult of rows; the others return the affected-row count. Caller-built ObjectParameter
 * arguments such as result, errorCode, errorText, pageSize, totalRecords and topicId are passed
 * through unchanged, so the caller reads their Value after the call.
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
        /// Lists the patronage (artist/band) profiles created by the user.
        /// </summary>
        public virtual ObjectResult<USP_PatronageMyBandtList_Result> USP_PatronageMyBandtList(Nullable<long> userId)
        {
            // A null userId becomes a parameter that carries only the type long and reaches the
            // procedure as NULL, while a userId of 42 is sent as 42; the type is given because a
            // missing value has none to infer it from.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The cast exposes the ObjectContext under this DbContext, which runs the procedure as
            // a function import. The returned ObjectResult streams rows and can be enumerated only
            // once, so a caller that needs the rows twice has to copy them, for example with
            // ToList, before reusing them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_PatronageMyBandtList_Result>("USP_PatronageMyBandtList", userIdParameter);
        }

        /// <summary>
        /// Publishes or unpublishes the user's patronage band profile; returns the number of rows changed.
        /// </summary>
        public virtual int USP_UpdatePatronageBandPublishInfo(Nullable<long> moduleId, Nullable<bool> publishStatus, Nullable<long> userId)
        {
            // Null moduleId is not rejected here; it is sent as a long NULL and the procedure
            // decides what that means.
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            // A null publishStatus is sent as a bool NULL, not turned into false, so callers that
            // mean unpublish must pass false explicitly.
            var publishStatusParameter = publishStatus.HasValue ?
                new ObjectParameter("PublishStatus", publishStatus) :
                new ObjectParameter("PublishStatus", typeof(bool));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The non-generic ExecuteFunction returns the row count the database reports, so 0
            // means no rows were touched rather than signalling an exception; database errors
            // surface as exceptions instead.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdatePatronageBandPublishInfo", moduleIdParameter, publishStatusParameter, userIdParameter);
        }

        /// <summary>
        /// Runs USP_DeletePatronageBand for one moduleId and userId; the outcome comes back in the
        /// caller's result, errorCode and errorText objects, whose Value the caller reads once this
        /// method returns, while the returned int is only the affected-row count.
        /// </summary>
        public virtual int USP_DeletePatronageBand(Nullable<long> moduleId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The caller's output objects are passed as built, so their names and types have to
            // match the output parameters of the function import for EF to accept and fill them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeletePatronageBand", moduleIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Lists the donation plans of one artist profile.
        /// </summary>
        public virtual ObjectResult<USP_GetDonationList_Result> USP_GetDonationList(Nullable<long> artistId)
        {
            // A null artistId is sent as a long NULL rather than skipped, so the procedure still
            // receives all of its parameters.
            var artistIdParameter = artistId.HasValue ?
                new ObjectParameter("ArtistId", artistId) :
                new ObjectParameter("ArtistId", typeof(long));

            // Rows arrive as USP_GetDonationList_Result objects read lazily from the open reader
            // as the caller enumerates the ObjectResult.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetDonationList_Result>("USP_GetDonationList", artistIdParameter);
        }

        /// <summary>
        /// Same shape as USP_DeletePatronageBand but runs USP_DeleteDonationDetail: moduleId and
        /// userId go in, and result, errorCode and errorText are caller-owned outputs read after
        /// the call.
        /// </summary>
        public virtual int USP_DeleteDonationDetail(Nullable<long> moduleId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteDonationDetail", moduleIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Pages through artists filtered by skills, search text and a position. pageSize and
        /// totalRecords are caller-built ObjectParameter objects passed straight through; as output
        /// values of a row-returning call they are filled only after the returned rows have been
        /// read to the end.
        /// </summary>
        public virtual ObjectResult<USP_GetFindArtistList_Result> USP_GetFindArtistList(Nullable<long> userId, string skills, string searchText, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Strings are tested only for null: an empty string is sent as an empty string, not as
            // NULL, so an unset filter has to be null to reach the procedure as NULL.
            var skillsParameter = skills != null ?
                new ObjectParameter("Skills", skills) :
                new ObjectParameter("Skills", typeof(string));

            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            // Latitude and longitude are wrapped independently, so one can arrive as NULL while
            // the other carries a value, for example latitude 44.43 with longitude null.
            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));

            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));

            // A null pageIndex is sent as an int NULL; no default page is chosen here.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // EF matches these parameters by name against the function import, so each
            // ObjectParameter name has to equal the procedure's parameter name.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindArtistList_Result>("USP_GetFindArtistList", userIdParameter, skillsParameter, searchTextParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Takes the same arguments as USP_GetFindArtistList and wraps them the same way; only the
        /// procedure name and the row type differ, and totalRecords is likewise readable only after
        /// the rows are consumed.
        /// </summary>
        public virtual ObjectResult<USP_GetMyArtistList_Result> USP_GetMyArtistList(Nullable<long> userId, string skills, string searchText, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var skillsParameter = skills != null ?
                new ObjectParameter("Skills", skills) :
                new ObjectParameter("Skills", typeof(string));

            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));

            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyArtistList_Result>("USP_GetMyArtistList", userIdParameter, skillsParameter, searchTextParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Pages the patronage list for a user, narrowed by searchText and subModuleId; pageSize
        /// and totalRecords are caller-owned outputs read after the rows have been enumerated.
        /// </summary>
        public virtual ObjectResult<USP_GetPatronageList_Result> USP_GetPatronageList(Nullable<long> userId, string searchText, Nullable<long> subModuleId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // An empty searchText is passed as an empty string; only null becomes NULL.
            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            // subModuleId is a long here, while the module values in USP_Book_Donation and the
            // Play methods are int.
            var subModuleIdParameter = subModuleId.HasValue ?
                new ObjectParameter("SubModuleId", subModuleId) :
                new ObjectParameter("SubModuleId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetPatronageList_Result>("USP_GetPatronageList", userIdParameter, searchTextParameter, subModuleIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Pages recently listed artists for a user with just a page index; pageSize and
        /// totalRecords come from the caller and are passed through untouched.
        /// </summary>
        public virtual ObjectResult<USP_GetRecentArtistList_Result> USP_GetRecentArtistList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetRecentArtistList_Result>("USP_GetRecentArtistList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Pages the message windows of a user inside one module and sub-module, narrowed by
        /// searchText; pageSize and totalRecords behave as in the other paged list methods.
        /// </summary>
        public virtual ObjectResult<USP_GetMessageWindowList_Result> USP_GetMessageWindowList(Nullable<long> userId, Nullable<long> moduleId, Nullable<long> subModuleId, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var subModuleIdParameter = subModuleId.HasValue ?
                new ObjectParameter("SubModuleId", subModuleId) :
                new ObjectParameter("SubModuleId", typeof(long));

            // Null searchText reaches the procedure as NULL; an empty string is passed on as
            // given.
            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMessageWindowList_Result>("USP_GetMessageWindowList", userIdParameter, moduleIdParameter, subModuleIdParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Books a donation: module is an int while moduleId is a long, and the outcome comes back
        /// through result, errorCode and errorText, which the caller reads after the call.
        /// </summary>
        public virtual int USP_Book_Donation(Nullable<long> userId, Nullable<int> module, Nullable<long> moduleId, string bookingNote, Nullable<long> startDate, Nullable<long> endDate, Nullable<long> isEndDateEntered, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleParameter = module.HasValue ?
                new ObjectParameter("Module", module) :
                new ObjectParameter("Module", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            // bookingNote is sent as given when not null, with no trimming or length check here.
            var bookingNoteParameter = bookingNote != null ?
                new ObjectParameter("BookingNote", bookingNote) :
                new ObjectParameter("BookingNote", typeof(string));

            // startDate and endDate travel as long numbers, not DateTime, and are passed through
            // unchanged, so any conversion from a date happens before this method is called.
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(long));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(long));

            // isEndDateEntered is a long rather than a bool and is sent as given; null becomes a
            // long NULL.
            var isEndDateEnteredParameter = isEndDateEntered.HasValue ?
                new ObjectParameter("IsEndDateEntered", isEndDateEntered) :
                new ObjectParameter("IsEndDateEntered", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_Book_Donation", userIdParameter, moduleParameter, moduleIdParameter, bookingNoteParameter, startDateParameter, endDateParameter, isEndDateEnteredParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Files a band member request for userId against artistId; skills and description are
        /// strings sent as given, bandMemberSince is an int, and result, errorCode and errorText
        /// are caller-owned outputs.
        /// </summary>
        public virtual int USP_CreateBandMemberRequest(Nullable<long> userId, Nullable<long> artistId, string skills, string description, Nullable<int> bandMemberSince, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var artistIdParameter = artistId.HasValue ?
                new ObjectParameter("ArtistId", artistId) :
                new ObjectParameter("ArtistId", typeof(long));

            var skillsParameter = skills != null ?
                new ObjectParameter("Skills", skills) :
                new ObjectParameter("Skills", typeof(string));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            // A null bandMemberSince is sent as an int NULL rather than as 0.
            var bandMemberSinceParameter = bandMemberSince.HasValue ?
                new ObjectParameter("BandMemberSince", bandMemberSince) :
                new ObjectParameter("BandMemberSince", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateBandMemberRequest", userIdParameter, artistIdParameter, skillsParameter, descriptionParameter, bandMemberSinceParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Answers a band member request: id identifies the request and status is an int passed
        /// unchanged, with no range check in this method; the outcome is read from result,
        /// errorCode and errorText after the call.
        /// </summary>
        public virtual int USP_ResponseToBandMemberRequest(Nullable<long> userId, Nullable<long> artistId, Nullable<long> id, Nullable<int> status, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var artistIdParameter = artistId.HasValue ?
                new ObjectParameter("ArtistId", artistId) :
                new ObjectParameter("ArtistId", typeof(long));

            var idParameter = id.HasValue ?
                new ObjectParameter("Id", id) :
                new ObjectParameter("Id", typeof(long));

            var statusParameter = status.HasValue ?
                new ObjectParameter("Status", status) :
                new ObjectParameter("Status", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ResponseToBandMemberRequest", userIdParameter, artistIdParameter, idParameter, statusParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Follows (Follow = 1) or unfollows an artist; returns the number of rows changed.
        /// </summary>
        public virtual int USP_FollowUnfollowArtist(Nullable<long> userId, Nullable<long> artistProfileId, Nullable<int> follow, Nullable<int> source, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var artistProfileIdParameter = artistProfileId.HasValue ?
                new ObjectParameter("ArtistProfileId", artistProfileId) :
                new ObjectParameter("ArtistProfileId", typeof(long));

            // follow and source are ints sent as given, and a null in either reaches the procedure
            // as NULL instead of a default value.
            var followParameter = follow.HasValue ?
                new ObjectParameter("Follow", follow) :
                new ObjectParameter("Follow", typeof(int));

            var sourceParameter = source.HasValue ?
                new ObjectParameter("Source", source) :
                new ObjectParameter("Source", typeof(int));

            // iPAddress is not validated here; null becomes a string NULL and any other value,
            // even an empty string, is sent as it is.
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_FollowUnfollowArtist", userIdParameter, artistProfileIdParameter, followParameter, sourceParameter, iPAddressParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Creates (or finds) the message window topic between a user and an artist; returns the number of rows changed.
        /// </summary>
        public virtual int USP_CreatePatronageMessageWindow(Nullable<long> artistProfileId, Nullable<long> userId, Nullable<long> artistUserId, string iPAddress, ObjectParameter topicId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Both artistProfileId and artistUserId are passed, so the caller supplies the profile
            // and its owning user rather than having one looked up here.
            var artistProfileIdParameter = artistProfileId.HasValue ?
                new ObjectParameter("ArtistProfileId", artistProfileId) :
                new ObjectParameter("ArtistProfileId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var artistUserIdParameter = artistUserId.HasValue ?
                new ObjectParameter("ArtistUserId", artistUserId) :
                new ObjectParameter("ArtistUserId", typeof(long));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The topic identifier comes back only through the caller's topicId object; the
            // returned int is a row count and does not carry that identifier.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreatePatronageMessageWindow", artistProfileIdParameter, userIdParameter, artistUserIdParameter, iPAddressParameter, topicId, errorCode, errorText);
        }

        /// <summary>
        /// One page of lute passbook entries; LatestCount and LuteBlance are filled after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetPatronageLutePassbook_Result> USP_GetPatronageLutePassbook(Nullable<long> userId, Nullable<int> pageIndex, Nullable<long> luteId, ObjectParameter latestCount, ObjectParameter luteBlance)
        {
            // A null userId is sent as a long NULL, just as pageIndex and luteId are when they
            // have no value.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // luteId is a long passed alongside pageIndex; null sends NULL.
            var luteIdParameter = luteId.HasValue ?
                new ObjectParameter("LuteId", luteId) :
                new ObjectParameter("LuteId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetPatronageLutePassbook_Result>("USP_GetPatronageLutePassbook", userIdParameter, pageIndexParameter, luteIdParameter, latestCount, luteBlance);
        }

        /// <summary>
        /// Every wallet of the user with its total lute balance.
        /// </summary>
        public virtual ObjectResult<USP_GetWalletTotalBalance_Result> USP_GetWalletTotalBalance(Nullable<long> userId)
        {
            // A null userId is sent as a long NULL; this call has no paging or output parameters.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The ObjectResult holds one USP_GetWalletTotalBalance_Result per row the procedure
            // returns and is read lazily as it is enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetWalletTotalBalance_Result>("USP_GetWalletTotalBalance", userIdParameter);
        }

        /// <summary>
        /// Reads wallet transactions for a user, optionally narrowed by walletId and transactionId;
        /// latestCount is a caller-owned output whose Value is set only after the returned rows
        /// have been read through.
        /// </summary>
        public virtual ObjectResult<USP_GetLuteWalletTransactions_Result> USP_GetLuteWalletTransactions(Nullable<long> userId, Nullable<long> walletId, Nullable<long> transactionId, ObjectParameter latestCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var walletIdParameter = walletId.HasValue ?
                new ObjectParameter("WalletId", walletId) :
                new ObjectParameter("WalletId", typeof(long));

            // A null transactionId is sent as a long NULL rather than being left out of the call.
            var transactionIdParameter = transactionId.HasValue ?
                new ObjectParameter("TransactionId", transactionId) :
                new ObjectParameter("TransactionId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLuteWalletTransactions_Result>("USP_GetLuteWalletTransactions", userIdParameter, walletIdParameter, transactionIdParameter, latestCount);
        }

        /// <summary>
        /// Records a lute purchase: the caller's transactionToken, amounts, transaction and module
        /// identifiers and notes are sent in one call, and the outcome is read from result,
        /// errorCode and errorText afterwards.
        /// </summary>
        public virtual int USP_ProcessingBuyLuteTransaction(Nullable<long> userId, string transactionToken, Nullable<long> walletId, Nullable<double> luteCount, Nullable<double> transactionAmount, Nullable<int> transactionType, Nullable<int> moduleType, Nullable<long> moduleId, Nullable<long> subModuleId, string notes, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // transactionToken is sent as given with no format check; null becomes a string NULL.
            var transactionTokenParameter = transactionToken != null ?
                new ObjectParameter("TransactionToken", transactionToken) :
                new ObjectParameter("TransactionToken", typeof(string));

            var walletIdParameter = walletId.HasValue ?
                new ObjectParameter("WalletId", walletId) :
                new ObjectParameter("WalletId", typeof(long));

            // luteCount is a double and is sent without rounding, for example 2.5 stays 2.5.
            var luteCountParameter = luteCount.HasValue ?
                new ObjectParameter("LuteCount", luteCount) :
                new ObjectParameter("LuteCount", typeof(double));

            // transactionAmount is also a double passed unchanged; this method does no currency or
            // precision handling.
            var transactionAmountParameter = transactionAmount.HasValue ?
                new ObjectParameter("TransactionAmount", transactionAmount) :
                new ObjectParameter("TransactionAmount", typeof(double));

            var transactionTypeParameter = transactionType.HasValue ?
                new ObjectParameter("TransactionType", transactionType) :
                new ObjectParameter("TransactionType", typeof(int));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var subModuleIdParameter = subModuleId.HasValue ?
                new ObjectParameter("SubModuleId", subModuleId) :
                new ObjectParameter("SubModuleId", typeof(long));

            var notesParameter = notes != null ?
                new ObjectParameter("Notes", notes) :
                new ObjectParameter("Notes", typeof(string));

            // Thirteen parameters go to the procedure: ten built here from the arguments and the
            // three caller-owned outputs at the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ProcessingBuyLuteTransaction", userIdParameter, transactionTokenParameter, walletIdParameter, luteCountParameter, transactionAmountParameter, transactionTypeParameter, moduleTypeParameter, moduleIdParameter, subModuleIdParameter, notesParameter, result, errorCode, errorText);
        }
    }
}
