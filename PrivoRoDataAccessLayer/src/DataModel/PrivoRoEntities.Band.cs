/*
 * Typed wrappers that run stored procedures for bands, band members, galleries, favourites, track
 * and video lists, and ratings through the ObjectContext behind this DbContext. Each wrapper turns
 * its arguments into named ObjectParameters, sending a typed NULL for a null nullable value or a
 * null string. Caller-created ObjectParameters pass through unchanged as outputs for the procedure
 * to fill. Wrappers for row-returning procedures return ObjectResult<T>, whose rows are read
 * lazily and whose outputs are filled only after the rows are read. The others return the int row
 * count from the non-generic ExecuteFunction. Callers such as BeatsDAL create the output
 * parameters with the procedure's own names and read them after the call.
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
        /// All band categories, each with its sub categories as XML.
        /// </summary>
        public virtual ObjectResult<USP_GetBandCategorySubCategoryList_Result> USP_GetBandCategorySubCategoryList()
        {
            // Called with no arguments. The cast is needed because DbContext implements
            // IObjectContextAdapter explicitly, which hides ObjectContext on the class itself.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandCategorySubCategoryList_Result>("USP_GetBandCategorySubCategoryList");
        }

        public virtual ObjectResult<USP_GetBandCategoryAllSubCategory_Result> USP_GetBandCategoryAllSubCategory(Nullable<int> categoryId)
        {
            // A null categoryId becomes an int-typed parameter with no value, which reaches the
            // procedure as NULL. What NULL selects is decided by the procedure, not here.
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));

            // The rows are read only when the caller enumerates the returned ObjectResult, and
            // they can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandCategoryAllSubCategory_Result>("USP_GetBandCategoryAllSubCategory", categoryIdParameter);
        }

        public virtual ObjectResult<USP_SearchBandSubCategory_Result> USP_SearchBandSubCategory(Nullable<int> categoryId, string searchData)
        {
            // Both inputs follow the same pattern, so either can be NULL independently of the
            // other.
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));

            // Only a null searchData is sent as NULL. An empty string is sent as an empty string,
            // so "" and null can match differently.
            var searchDataParameter = searchData != null ?
                new ObjectParameter("SearchData", searchData) :
                new ObjectParameter("SearchData", typeof(string));

            // The two parameters are bound under the names given above, "CategoryId" and
            // "SearchData", which must match the function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchBandSubCategory_Result>("USP_SearchBandSubCategory", categoryIdParameter, searchDataParameter);
        }

        /// <summary>
        /// Paging contract: the caller creates pageSize and totalRecords as valueless parameters
        /// named "PageSize" and "TotalRecords", as BeatsDAL does, and reads them after enumerating
        /// the rows.
        /// </summary>
        public virtual ObjectResult<USP_GetUserBandList_Result> USP_GetUserBandList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // Example: userId 42 gives ObjectParameter("UserId", 42L), while userId null gives a
            // long-typed parameter whose value is null.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // A null pageIndex is sent as NULL rather than 0, so which page that yields depends on
            // the procedure.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Reading pageSize or totalRecords before the rows have been enumerated finds no
            // value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserBandList_Result>("USP_GetUserBandList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// BandMemberList is the member list serialized as UTF-16 XML.
        /// </summary>
        public virtual int USP_InsertBandDetail(Nullable<long> userId, Nullable<int> categoryId, Nullable<int> subCategoryId, string bandTitle, string bandDescription, string bandMemberList, string iPAddress, ObjectParameter bandID, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Seven inputs are built the same way: each null becomes a typed NULL, and each
            // present value is sent as given.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));

            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(int));

            var bandTitleParameter = bandTitle != null ?
                new ObjectParameter("BandTitle", bandTitle) :
                new ObjectParameter("BandTitle", typeof(string));

            var bandDescriptionParameter = bandDescription != null ?
                new ObjectParameter("BandDescription", bandDescription) :
                new ObjectParameter("BandDescription", typeof(string));

            // A null bandMemberList reaches the procedure as NULL and an empty string as an empty
            // string. Neither is checked here for being XML.
            var bandMemberListParameter = bandMemberList != null ?
                new ObjectParameter("BandMemberList", bandMemberList) :
                new ObjectParameter("BandMemberList", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The returned int is a row count. The new band's id comes back only through bandID,
            // which the caller reads after the call together with errorCode and errorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertBandDetail", userIdParameter, categoryIdParameter, subCategoryIdParameter, bandTitleParameter, bandDescriptionParameter, bandMemberListParameter, iPAddressParameter, bandID, errorCode, errorText);
        }

        /// <summary>
        /// Same inputs as USP_InsertBandDetail, plus bandId first and without iPAddress. Success
        /// comes back through the caller's result parameter.
        /// </summary>
        public virtual int USP_UpdateBandDetail(Nullable<long> bandId, Nullable<long> userId, Nullable<int> categoryId, Nullable<int> subCategoryId, string bandTitle, string bandDescription, string bandMemberList, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // bandId and userId are both long, so passing them in swapped order would still
            // compile.
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));

            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(int));

            var bandTitleParameter = bandTitle != null ?
                new ObjectParameter("BandTitle", bandTitle) :
                new ObjectParameter("BandTitle", typeof(string));

            var bandDescriptionParameter = bandDescription != null ?
                new ObjectParameter("BandDescription", bandDescription) :
                new ObjectParameter("BandDescription", typeof(string));

            var bandMemberListParameter = bandMemberList != null ?
                new ObjectParameter("BandMemberList", bandMemberList) :
                new ObjectParameter("BandMemberList", typeof(string));

            // result, errorCode and errorText are passed through as given, so the caller must hold
            // on to them to read the outcome.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateBandDetail", bandIdParameter, userIdParameter, categoryIdParameter, subCategoryIdParameter, bandTitleParameter, bandDescriptionParameter, bandMemberListParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Both ids go to the procedure, and its outcome comes back in the three caller-owned
        /// outputs rather than in the returned count.
        /// </summary>
        public virtual int USP_DeleteBandDetail(Nullable<long> bandId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The returned int is the procedure's row count, separate from whatever it writes into
            // result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteBandDetail", bandIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// UserId is the member asking: only the owner's band changes.
        /// </summary>
        public virtual int USP_UpdateBandPublishInfo(Nullable<long> bandId, Nullable<bool> isPublish, Nullable<long> userId)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            // Nullable<bool>: null sends NULL rather than false, so a caller that wants false must
            // pass false explicitly.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // There are no output parameters, so the returned int is the only outcome. That count
            // may be -1 if the server suppresses row counts.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateBandPublishInfo", bandIdParameter, isPublishParameter, userIdParameter);
        }

        /// <summary>
        /// Same paging contract as USP_GetUserBandList: userId and pageIndex as inputs, PageSize
        /// and TotalRecords as caller-owned outputs.
        /// </summary>
        public virtual ObjectResult<USP_GetUserBandMemberList_Result> USP_GetUserBandMemberList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The outputs are filled only once the caller has read the rows of this result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserBandMemberList_Result>("USP_GetUserBandMemberList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Argument order is userId then bandId, the reverse of USP_DeleteBandDetail. Both are
        /// long, so swapped arguments would compile.
        /// </summary>
        public virtual int USP_RemoveMemberFromBand(Nullable<long> userId, Nullable<long> bandId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            // There are no outputs, so the row count is the only sign of whether a membership row
            // changed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_RemoveMemberFromBand", userIdParameter, bandIdParameter);
        }

        /// <summary>
        /// Takes a band id, not a user id, plus a media type and a page index, with the usual two
        /// paging outputs.
        /// </summary>
        public virtual ObjectResult<USP_GetUserBandGalleryImageList_Result> USP_GetUserBandGalleryImageList(Nullable<long> bandId, Nullable<int> mediaType, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            // mediaType is passed through without any check here; any int, or NULL, reaches the
            // procedure.
            var mediaTypeParameter = mediaType.HasValue ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Parameters in order: BandId, MediaType, PageIndex, PageSize, TotalRecords. This is
            // the same signature as USP_GetBandGalleryImageList, differing only in the procedure
            // called and the result type.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserBandGalleryImageList_Result>("USP_GetUserBandGalleryImageList", bandIdParameter, mediaTypeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// iD, errorCode and errorText are outputs owned by the caller, created before the call and
        /// read after it.
        /// </summary>
        public virtual int USP_AddBandInFavouriteList(Nullable<long> userId, Nullable<long> bandId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // A null iPAddress is sent as NULL, like the other inputs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddBandInFavouriteList", userIdParameter, bandIdParameter, iPAddressParameter, iD, errorCode, errorText);
        }

        /// <summary>
        /// Same two inputs as the add, but with no id or error outputs.
        /// </summary>
        public virtual int USP_RemoveBandFromFavouriteList(Nullable<long> userId, Nullable<long> bandId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            // The returned int is the only outcome the caller gets from a removal.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_RemoveBandFromFavouriteList", userIdParameter, bandIdParameter);
        }

        /// <summary>
        /// Paging wrapper keyed on userId, following the same output contract as the other list
        /// calls.
        /// </summary>
        public virtual ObjectResult<USP_GetUserFavouriteBandsThumnailViewList_Result> USP_GetUserFavouriteBandsThumnailViewList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The result type is specific to this procedure, so it cannot be swapped for the
            // search wrapper's result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserFavouriteBandsThumnailViewList_Result>("USP_GetUserFavouriteBandsThumnailViewList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// The search string sits between userId and pageIndex in this procedure's parameter order.
        /// </summary>
        public virtual ObjectResult<USP_SearchFavoriteBandThumbnailViewList_Result> USP_SearchFavoriteBandThumbnailViewList(Nullable<long> userId, string searchString, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // A null searchString is sent as NULL and "" as an empty string, so the two may return
            // different pages.
            var searchStringParameter = searchString != null ?
                new ObjectParameter("SearchString", searchString) :
                new ObjectParameter("SearchString", typeof(string));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // pageSize and totalRecords are filled only after the caller has enumerated this
            // result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchFavoriteBandThumbnailViewList_Result>("USP_SearchFavoriteBandThumbnailViewList", userIdParameter, searchStringParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// BandSubCategoryIds is a comma separated list of sub category ids.
        /// </summary>
        public virtual ObjectResult<USP_GetBandsThumnailViewList_Result> USP_GetBandsThumnailViewList(Nullable<int> bandCategoryId, string bandSubCategoryIds, Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var bandCategoryIdParameter = bandCategoryId.HasValue ?
                new ObjectParameter("BandCategoryId", bandCategoryId) :
                new ObjectParameter("BandCategoryId", typeof(int));

            // The ids are sent as one string, for example "3,7,12", and are not split or checked
            // here. A null sends NULL.
            var bandSubCategoryIdsParameter = bandSubCategoryIds != null ?
                new ObjectParameter("BandSubCategoryIds", bandSubCategoryIds) :
                new ObjectParameter("BandSubCategoryIds", typeof(string));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Parameter order: BandCategoryId, BandSubCategoryIds, UserId, PageIndex, then the two
            // caller-owned outputs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandsThumnailViewList_Result>("USP_GetBandsThumnailViewList", bandCategoryIdParameter, bandSubCategoryIdsParameter, userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Takes bandCategoryId before userId and searchString, whereas the favourite search starts
        /// with userId.
        /// </summary>
        public virtual ObjectResult<USP_SearchBandThumbnailViewList_Result> USP_SearchBandThumbnailViewList(Nullable<int> bandCategoryId, Nullable<long> userId, string searchString, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var bandCategoryIdParameter = bandCategoryId.HasValue ?
                new ObjectParameter("BandCategoryId", bandCategoryId) :
                new ObjectParameter("BandCategoryId", typeof(int));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var searchStringParameter = searchString != null ?
                new ObjectParameter("SearchString", searchString) :
                new ObjectParameter("SearchString", typeof(string));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Same paging outputs as the other list wrappers, filled after the rows are read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchBandThumbnailViewList_Result>("USP_SearchBandThumbnailViewList", bandCategoryIdParameter, userIdParameter, searchStringParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// There are no paging outputs: every row the procedure returns for this band and user is
        /// in the ObjectResult.
        /// </summary>
        public virtual ObjectResult<USP_GetBandDetail_Result> USP_GetBandDetail(Nullable<long> bandId, Nullable<long> userId)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // Both ids may be NULL independently, and each is sent as a typed NULL.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandDetail_Result>("USP_GetBandDetail", bandIdParameter, userIdParameter);
        }

        /// <summary>
        /// Same parameters and paging contract as USP_GetUserBandGalleryImageList, calling a
        /// different procedure.
        /// </summary>
        public virtual ObjectResult<USP_GetBandGalleryImageList_Result> USP_GetBandGalleryImageList(Nullable<long> bandId, Nullable<int> mediaType, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var mediaTypeParameter = mediaType.HasValue ?
                new ObjectParameter("MediaType", mediaType) :
                new ObjectParameter("MediaType", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Rows are read lazily here too, so the two outputs stay empty until the caller
            // enumerates the result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandGalleryImageList_Result>("USP_GetBandGalleryImageList", bandIdParameter, mediaTypeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Returns rows and also the outputs result and errorText, but no errorCode output.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitBandDetail_Result> USP_GetLastVisitBandDetail(Nullable<long> bandId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorText)
        {
            var bandIdParameter = bandId.HasValue ?
                new ObjectParameter("BandId", bandId) :
                new ObjectParameter("BandId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // These outputs, like paging outputs, are filled only after the rows have been read. A
            // caller checking result before enumerating finds no value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitBandDetail_Result>("USP_GetLastVisitBandDetail", bandIdParameter, userIdParameter, result, errorText);
        }

        /// <summary>
        /// Paging wrapper keyed on userId, with the same PageSize and TotalRecords contract as the
        /// other list calls.
        /// </summary>
        public virtual ObjectResult<USP_GetBandListForRedeemBeat_Result> USP_GetBandListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The result type is specific to this procedure's rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBandListForRedeemBeat_Result>("USP_GetBandListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// InputXML is the track list serialized as UTF-16 XML.
        /// </summary>
        public virtual int USP_InsertSoundCloudTrackDetails(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, string inputXML, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // userId, moduleType and moduleId together with the XML are the inputs, each sent as a
            // typed NULL when absent.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            // The XML string is sent as given. A null sends NULL, and nothing here checks that the
            // text is XML.
            var inputXMLParameter = inputXML != null ?
                new ObjectParameter("InputXML", inputXML) :
                new ObjectParameter("InputXML", typeof(string));

            // This insert takes no iPAddress, unlike USP_UpdateSoundCloudTrackList, which
            // otherwise has the same inputs and outputs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertSoundCloudTrackDetails", userIdParameter, moduleTypeParameter, moduleIdParameter, inputXMLParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Same inputs as the insert plus iPAddress, with the same three caller-owned outputs after
        /// it.
        /// </summary>
        public virtual int USP_UpdateSoundCloudTrackList(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, string inputXML, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var inputXMLParameter = inputXML != null ?
                new ObjectParameter("InputXML", inputXML) :
                new ObjectParameter("InputXML", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The outputs come after iPAddress in the call, and the caller reads them once the int
            // returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSoundCloudTrackList", userIdParameter, moduleTypeParameter, moduleIdParameter, inputXMLParameter, iPAddressParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// userId, moduleType, moduleId and pageIndex are all nullable, and passing null for any of
        /// them sends NULL.
        /// </summary>
        public virtual ObjectResult<USP_GetModuleSoundCloudTrackList_Result> USP_GetModuleSoundCloudTrackList(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Paging outputs are filled after the caller reads the rows of this result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetModuleSoundCloudTrackList_Result>("USP_GetModuleSoundCloudTrackList", userIdParameter, moduleTypeParameter, moduleIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// InputXML is the video list serialized as UTF-16 XML.
        /// </summary>
        public virtual int USP_InsertYouTubeVideoDetails(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, string inputXML, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Counterpart of USP_InsertSoundCloudTrackDetails, with the same seven parameters,
            // calling the video insert procedure.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var inputXMLParameter = inputXML != null ?
                new ObjectParameter("InputXML", inputXML) :
                new ObjectParameter("InputXML", typeof(string));

            // The returned int is a row count, and the outcome comes back through result,
            // errorCode and errorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertYouTubeVideoDetails", userIdParameter, moduleTypeParameter, moduleIdParameter, inputXMLParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Counterpart of USP_UpdateSoundCloudTrackList, with iPAddress between the XML and the
        /// outputs.
        /// </summary>
        public virtual int USP_UpdateYouTubeVideoList(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, string inputXML, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var inputXMLParameter = inputXML != null ?
                new ObjectParameter("InputXML", inputXML) :
                new ObjectParameter("InputXML", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // Outputs are passed through unchanged for the caller to read after the call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateYouTubeVideoList", userIdParameter, moduleTypeParameter, moduleIdParameter, inputXMLParameter, iPAddressParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Same parameters and paging contract as USP_GetModuleSoundCloudTrackList, returning video
        /// rows.
        /// </summary>
        public virtual ObjectResult<USP_GetModuleYouTubeVideoList_Result> USP_GetModuleYouTubeVideoList(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // The rows are read lazily, and pageSize and totalRecords are set once they have been
            // read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetModuleYouTubeVideoList_Result>("USP_GetModuleYouTubeVideoList", userIdParameter, moduleTypeParameter, moduleIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Takes moduleType but no moduleId, so the procedure receives only a user and a module
        /// type to list by.
        /// </summary>
        public virtual ObjectResult<USP_GetUserAllAudioFromAllModules_Result> USP_GetUserAllAudioFromAllModules(Nullable<long> userId, Nullable<int> moduleType, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Same paging contract as the other list wrappers.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserAllAudioFromAllModules_Result>("USP_GetUserAllAudioFromAllModules", userIdParameter, moduleTypeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Same parameters as USP_GetUserAllAudioFromAllModules, calling the video procedure
        /// instead.
        /// </summary>
        public virtual ObjectResult<USP_GetUserAllVideoFromAllModules_Result> USP_GetUserAllVideoFromAllModules(Nullable<long> userId, Nullable<int> moduleType, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // Outputs are readable only after this result has been enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserAllVideoFromAllModules_Result>("USP_GetUserAllVideoFromAllModules", userIdParameter, moduleTypeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Twelve parameters: eight inputs, then ratingId, avgRating, errorCode and errorText as
        /// caller-owned outputs.
        /// </summary>
        public virtual int USP_AddRating(Nullable<int> moduleType, Nullable<long> moduleId, Nullable<long> ownerId, Nullable<long> userId, Nullable<int> rating, string ratingTitle, string ratingDescription, string iPAddress, ObjectParameter ratingId, ObjectParameter avgRating, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var ownerIdParameter = ownerId.HasValue ?
                new ObjectParameter("OwnerId", ownerId) :
                new ObjectParameter("OwnerId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // rating is sent as given with no range check here, so a value such as 0 or 11 reaches
            // the procedure unchanged.
            var ratingParameter = rating.HasValue ?
                new ObjectParameter("Rating", rating) :
                new ObjectParameter("Rating", typeof(int));

            var ratingTitleParameter = ratingTitle != null ?
                new ObjectParameter("RatingTitle", ratingTitle) :
                new ObjectParameter("RatingTitle", typeof(string));

            var ratingDescriptionParameter = ratingDescription != null ?
                new ObjectParameter("RatingDescription", ratingDescription) :
                new ObjectParameter("RatingDescription", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The new rating's id and the resulting average come back only through the output
            // parameters.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddRating", moduleTypeParameter, moduleIdParameter, ownerIdParameter, userIdParameter, ratingParameter, ratingTitleParameter, ratingDescriptionParameter, iPAddressParameter, ratingId, avgRating, errorCode, errorText);
        }

        /// <summary>
        /// avgRating is the only output, with no error outputs, so the returned int is the only
        /// sign of whether a row was updated.
        /// </summary>
        public virtual int USP_UpdateRating(Nullable<long> ratingId, Nullable<int> moduleType, Nullable<long> moduleId, Nullable<long> userId, Nullable<int> rating, string ratingTitle, string ratingDescription, ObjectParameter avgRating)
        {
            var ratingIdParameter = ratingId.HasValue ?
                new ObjectParameter("RatingId", ratingId) :
                new ObjectParameter("RatingId", typeof(long));

            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var ratingParameter = rating.HasValue ?
                new ObjectParameter("Rating", rating) :
                new ObjectParameter("Rating", typeof(int));

            var ratingTitleParameter = ratingTitle != null ?
                new ObjectParameter("RatingTitle", ratingTitle) :
                new ObjectParameter("RatingTitle", typeof(string));

            var ratingDescriptionParameter = ratingDescription != null ?
                new ObjectParameter("RatingDescription", ratingDescription) :
                new ObjectParameter("RatingDescription", typeof(string));

            // ratingId comes first here, followed by the same module and user inputs as
            // USP_AddRating, without ownerId or iPAddress.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateRating", ratingIdParameter, moduleTypeParameter, moduleIdParameter, userIdParameter, ratingParameter, ratingTitleParameter, ratingDescriptionParameter, avgRating);
        }

        /// <summary>
        /// Keyed on moduleType, ratingId and userId. Unlike USP_UpdateRating, it takes no moduleId.
        /// </summary>
        public virtual int USP_DeleteRating(Nullable<int> moduleType, Nullable<long> ratingId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var ratingIdParameter = ratingId.HasValue ?
                new ObjectParameter("RatingId", ratingId) :
                new ObjectParameter("RatingId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // result, errorCode and errorText carry the outcome, as in the other delete wrappers.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteRating", moduleTypeParameter, ratingIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Paging wrapper that sends userId alongside moduleType and moduleId.
        /// </summary>
        public virtual ObjectResult<USP_GetRatingList_Result> USP_GetRatingList(Nullable<int> moduleType, Nullable<long> moduleId, Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var moduleTypeParameter = moduleType.HasValue ?
                new ObjectParameter("ModuleType", moduleType) :
                new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ?
                new ObjectParameter("ModuleId", moduleId) :
                new ObjectParameter("ModuleId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            // As with every ObjectResult here, pageSize and totalRecords are set only after the
            // caller has read all the rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetRatingList_Result>("USP_GetRatingList", moduleTypeParameter, moduleIdParameter, userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    }
}
