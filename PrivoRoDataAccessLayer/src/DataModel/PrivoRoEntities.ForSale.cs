/*
 * Exposes the marketplace's equipment, favourite and article stored procedures as typed methods on
 * the shared context. Every method follows the same path: each scalar argument becomes a named
 * ObjectParameter, and all of them go to ObjectContext.ExecuteFunction under the function import
 * name. A null argument becomes a typed parameter that carries no value. Reads return an
 * ObjectResult of rows. Writes return the int that ExecuteFunction reports, and hand ids, flags
 * and error details back through ObjectParameter objects that the caller creates beforehand and
 * reads afterwards. No state is kept between calls beyond the context itself.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Every for-sale category with its sub-categories as an XML column.
        /// </summary>
        public virtual ObjectResult<USP_GetCategorySubCategoryList_Result> USP_GetCategorySubCategoryList()
        {
            // The function import takes no arguments. The returned ObjectResult runs the query
            // once and can be enumerated only once, so a caller that needs the categories twice
            // must copy them into a list first.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetCategorySubCategoryList_Result>("USP_GetCategorySubCategoryList");
        }
    
        /// <summary>
        /// One page of the user's own equipment; pageSize and totalRecords are filled after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetUserEquipmentList_Result> USP_GetUserEquipmentList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // A null userId still yields a parameter, built from typeof(long) so its declared type
            // is fixed while no value is sent. This keeps the argument list complete whatever the
            // caller supplies. The same null pattern repeats for every nullable argument in this
            // file.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // PageIndex is passed through unchanged, and whether counting starts at zero or one is
            // not decided here. A null index is sent as a typed int parameter with no value.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // pageSize and totalRecords belong to the caller, who must create them under the
            // procedure's output parameter names. Because their Value is set only once the rows
            // are read, the caller enumerates the result before computing, for example, a page
            // count from totalRecords and pageSize.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserEquipmentList_Result>("USP_GetUserEquipmentList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Creates an equipment listing; the new id comes back through equipmentID.
        /// </summary>
        public virtual int USP_CreateEquipment(Nullable<long> userId, string title, string description, Nullable<long> categoryId, Nullable<long> subCategoryId, Nullable<long> emailContactId, Nullable<long> phoneContactId, Nullable<long> locationId, Nullable<double> equipmentPrice, Nullable<double> shippingCharges, Nullable<double> taxCharges, Nullable<int> currencyId, string iPAddress, ObjectParameter equipmentID, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Thirteen inputs are wrapped one by one. The six ids userId, categoryId,
            // subCategoryId, emailContactId, phoneContactId and locationId are long, currencyId is
            // int, the three amounts are double, and title, description and iPAddress are strings.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // A null title becomes a typed string parameter with no value. Whether a listing
            // without a title is accepted is left to the procedure, since nothing here checks it.
            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(long));
    
            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(long));
    
            // Email and phone contacts are passed as long ids rather than as contact text. Either
            // one may be null and is then sent without a value.
            var emailContactIdParameter = emailContactId.HasValue ?
                new ObjectParameter("EmailContactId", emailContactId) :
                new ObjectParameter("EmailContactId", typeof(long));
    
            var phoneContactIdParameter = phoneContactId.HasValue ?
                new ObjectParameter("PhoneContactId", phoneContactId) :
                new ObjectParameter("PhoneContactId", typeof(long));
    
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));
    
            // Price and both charges travel as double, so an amount such as 19.99 is held as a
            // binary approximation. Each amount is sent separately, and no total is computed in
            // this method.
            var equipmentPriceParameter = equipmentPrice.HasValue ?
                new ObjectParameter("EquipmentPrice", equipmentPrice) :
                new ObjectParameter("EquipmentPrice", typeof(double));
    
            var shippingChargesParameter = shippingCharges.HasValue ?
                new ObjectParameter("ShippingCharges", shippingCharges) :
                new ObjectParameter("ShippingCharges", typeof(double));
    
            var taxChargesParameter = taxCharges.HasValue ?
                new ObjectParameter("TaxCharges", taxCharges) :
                new ObjectParameter("TaxCharges", typeof(double));
    
            // currencyId is the only int among the ids of this method. A value above int.MaxValue
            // cannot be represented in this argument.
            var currencyIdParameter = currencyId.HasValue ?
                new ObjectParameter("CurrencyId", currencyId) :
                new ObjectParameter("CurrencyId", typeof(int));
    
            // A null IP address is sent as a typed string with no value. No format check is made
            // here.
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            // The non-generic ExecuteFunction returns the row count the command reports, not the
            // new id. The id, errorCode and errorText are read from the three caller-supplied
            // ObjectParameter objects after this call returns, for example equipmentID.Value once
            // the call completes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateEquipment", userIdParameter, titleParameter, descriptionParameter, categoryIdParameter, subCategoryIdParameter, emailContactIdParameter, phoneContactIdParameter, locationIdParameter, equipmentPriceParameter, shippingChargesParameter, taxChargesParameter, currencyIdParameter, iPAddressParameter, equipmentID, errorCode, errorText);
        }
    
        /// <summary>
        /// Updates an equipment listing of the user; success comes back through result.
        /// </summary>
        public virtual int USP_UpdateEquipmentDetails(Nullable<long> userId, Nullable<long> equipmentId, string title, string description, Nullable<long> categoryId, Nullable<long> subCategoryId, Nullable<long> emailContactId, Nullable<long> phoneContactId, Nullable<long> locationId, Nullable<double> equipmentPrice, Nullable<double> shippingCharges, Nullable<double> taxCharges, Nullable<int> currencyId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Same wrapping as creation plus equipmentId to pick the listing, with two
            // differences: there is no IP address argument, and the id output is replaced by a
            // result output.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // Passing null for a text field sends no value rather than keeping an old value on
            // this side. What the procedure stores in that case is not decided here.
            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(long));
    
            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(long));
    
            var emailContactIdParameter = emailContactId.HasValue ?
                new ObjectParameter("EmailContactId", emailContactId) :
                new ObjectParameter("EmailContactId", typeof(long));
    
            var phoneContactIdParameter = phoneContactId.HasValue ?
                new ObjectParameter("PhoneContactId", phoneContactId) :
                new ObjectParameter("PhoneContactId", typeof(long));
    
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));
    
            // Amounts are double here as in creation, so the types of an update match the types
            // the listing was created with.
            var equipmentPriceParameter = equipmentPrice.HasValue ?
                new ObjectParameter("EquipmentPrice", equipmentPrice) :
                new ObjectParameter("EquipmentPrice", typeof(double));
    
            var shippingChargesParameter = shippingCharges.HasValue ?
                new ObjectParameter("ShippingCharges", shippingCharges) :
                new ObjectParameter("ShippingCharges", typeof(double));
    
            var taxChargesParameter = taxCharges.HasValue ?
                new ObjectParameter("TaxCharges", taxCharges) :
                new ObjectParameter("TaxCharges", typeof(double));
    
            var currencyIdParameter = currencyId.HasValue ?
                new ObjectParameter("CurrencyId", currencyId) :
                new ObjectParameter("CurrencyId", typeof(int));
    
            // result, errorCode and errorText are outputs. The returned int is a row count and
            // does not tell whether the user was allowed to edit the listing, so callers read
            // result for the outcome.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateEquipmentDetails", userIdParameter, equipmentIdParameter, titleParameter, descriptionParameter, categoryIdParameter, subCategoryIdParameter, emailContactIdParameter, phoneContactIdParameter, locationIdParameter, equipmentPriceParameter, shippingChargesParameter, taxChargesParameter, currencyIdParameter, result, errorCode, errorText);
        }
    
        /// <summary>
        /// Sets or clears the publish flag of the user's equipment.
        /// </summary>
        public virtual int USP_UpdateEquipmentPublishInfo(Nullable<long> userId, Nullable<long> equipmentId, Nullable<bool> isPublish)
        {
            // userId and equipmentId are both long?, so swapping them still compiles. The argument
            // order must be kept by callers.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // A null isPublish is sent as a typed bool with no value, which is neither publish nor
            // unpublish on this side. What it means is left to the procedure.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));
    
            // There are no output parameters here. The returned row count is the only sign of what
            // changed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateEquipmentPublishInfo", userIdParameter, equipmentIdParameter, isPublishParameter);
        }
    
        /// <summary>
        /// Published equipment near the given point, limited by category and a comma list of sub-category ids.
        /// </summary>
        public virtual ObjectResult<USP_GetBuyItEquipmentList_Result> USP_GetBuyItEquipmentList(Nullable<long> userId, Nullable<int> categoryId, string subCategoryList, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // categoryId is int here although create and update send it as long. A category id
            // above int.MaxValue cannot be requested through this method.
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));
    
            // subCategoryList is one string, such as "3,5,9", passed through unparsed. Splitting
            // it and ignoring bad entries are left to the procedure.
            var subCategoryListParameter = subCategoryList != null ?
                new ObjectParameter("SubCategoryList", subCategoryList) :
                new ObjectParameter("SubCategoryList", typeof(string));
    
            // Latitude and longitude are decimal, not double, so a coordinate such as 44.4268
            // keeps its exact decimal digits within this call.
            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));
    
            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // Eight parameters in total, with the two caller-owned outputs last. Their values are
            // readable only after the rows are enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBuyItEquipmentList_Result>("USP_GetBuyItEquipmentList", userIdParameter, categoryIdParameter, subCategoryListParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Browse list with postal code, seller rating, price range and sort options added.
        /// </summary>
        public virtual ObjectResult<USP_GetBuyItEquipmentList_Filter_Result> USP_GetBuyItEquipmentList_Filter(Nullable<long> userId, Nullable<int> categoryId, string subCategoryList, string postalCode, Nullable<int> sellerRating, Nullable<int> minimumPrice, Nullable<int> maximumPrice, Nullable<int> sortEquipmentAgeBy, Nullable<int> sortPriceBy, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // Takes the same base arguments as USP_GetBuyItEquipmentList, and each added filter
            // left null is sent as a typed empty parameter. categoryId is again int, not long.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));
    
            var subCategoryListParameter = subCategoryList != null ?
                new ObjectParameter("SubCategoryList", subCategoryList) :
                new ObjectParameter("SubCategoryList", typeof(string));
    
            // The postal code is text, so leading zeros such as "01234" survive. No format check
            // is made here.
            var postalCodeParameter = postalCode != null ?
                new ObjectParameter("PostalCode", postalCode) :
                new ObjectParameter("PostalCode", typeof(string));
    
            var sellerRatingParameter = sellerRating.HasValue ?
                new ObjectParameter("SellerRating", sellerRating) :
                new ObjectParameter("SellerRating", typeof(int));
    
            // The price bounds are int, while equipment amounts are passed as double elsewhere in
            // this file, so the bounds must be whole numbers. Nothing here checks that
            // minimumPrice is not above maximumPrice.
            var minimumPriceParameter = minimumPrice.HasValue ?
                new ObjectParameter("MinimumPrice", minimumPrice) :
                new ObjectParameter("MinimumPrice", typeof(int));
    
            var maximumPriceParameter = maximumPrice.HasValue ?
                new ObjectParameter("MaximumPrice", maximumPrice) :
                new ObjectParameter("MaximumPrice", typeof(int));
    
            // Both sort options are plain ints whose meanings live in the procedure. Any value,
            // including one outside the expected set, is passed through without a check.
            var sortEquipmentAgeByParameter = sortEquipmentAgeBy.HasValue ?
                new ObjectParameter("SortEquipmentAgeBy", sortEquipmentAgeBy) :
                new ObjectParameter("SortEquipmentAgeBy", typeof(int));
    
            var sortPriceByParameter = sortPriceBy.HasValue ?
                new ObjectParameter("SortPriceBy", sortPriceBy) :
                new ObjectParameter("SortPriceBy", typeof(int));
    
            // The coordinates are decimal as in the unfiltered list, so a caller can pass the same
            // values to both methods.
            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));
    
            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // Fourteen parameters reach the procedure, with pageSize and totalRecords last. As
            // with the other paged reads, those two outputs are set only after the rows are read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBuyItEquipmentList_Filter_Result>("USP_GetBuyItEquipmentList_Filter", userIdParameter, categoryIdParameter, subCategoryListParameter, postalCodeParameter, sellerRatingParameter, minimumPriceParameter, maximumPriceParameter, sortEquipmentAgeByParameter, sortPriceByParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// The description text of one equipment item.
        /// </summary>
        public virtual ObjectResult<string> USP_GetEquipmentDescription(Nullable<long> userId, Nullable<long> equipmentId)
        {
            // userId and equipmentId are both long?, so passing them in swapped order still
            // compiles.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // ObjectResult<string> yields one string per returned row. An unknown item gives an
            // empty sequence rather than null, so FirstOrDefault on it returns null.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("USP_GetEquipmentDescription", userIdParameter, equipmentIdParameter);
        }
    
        /// <summary>
        /// Description and the user's rating of one equipment item.
        /// </summary>
        public virtual ObjectResult<USP_GetEquipmentOtherDetails_Result> USP_GetEquipmentOtherDetails(Nullable<long> userId, Nullable<long> equipmentId)
        {
            // The wrapping matches USP_GetEquipmentDescription, but the rows map to
            // USP_GetEquipmentOtherDetails_Result instead of a single string column.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // The user id goes in alongside the equipment id, so the same item can yield different
            // rating values for different users.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetEquipmentOtherDetails_Result>("USP_GetEquipmentOtherDetails", userIdParameter, equipmentIdParameter);
        }
    
        /// <summary>
        /// One page of the other items of the seller of the given equipment.
        /// </summary>
        public virtual ObjectResult<USP_GetSellerAllEquipmentList_Result> USP_GetSellerAllEquipmentList(Nullable<long> userId, Nullable<long> equipmentId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // equipmentId identifies the listing whose seller is looked up. userId is passed
            // separately, next to it.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // This is a paged read like the others, so pageSize and totalRecords are valid only
            // after full enumeration.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSellerAllEquipmentList_Result>("USP_GetSellerAllEquipmentList", userIdParameter, equipmentIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Detail of one equipment item, with its deleted and publish flags.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitEquipmentDetail_Result> USP_GetLastVisitEquipmentDetail(Nullable<long> userId, Nullable<long> equipmentId)
        {
            // userId and equipmentId are wrapped as in the other single-item reads, with null sent
            // as a typed long with no value.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // The result carries the deleted and publish flags, so callers can tell an item that
            // is gone or unpublished apart from one that returned no row.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitEquipmentDetail_Result>("USP_GetLastVisitEquipmentDetail", userIdParameter, equipmentIdParameter);
        }
    
        /// <summary>
        /// Adds equipment to the user's favourites; the favourite id comes back through iD.
        /// </summary>
        public virtual int USP_AddEquipmentInFavouriteList(Nullable<long> userId, Nullable<long> equipmentId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Both ids are long?, and a null id is sent without a value rather than rejected here.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // The IP address is passed as text, as in the create methods.
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            // iD, errorCode and errorText are outputs set by the procedure. The returned int is a
            // row count, so callers read iD.Value for the new favourite's id.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddEquipmentInFavouriteList", userIdParameter, equipmentIdParameter, iPAddressParameter, iD, errorCode, errorText);
        }
    
        /// <summary>
        /// Removes equipment from the user's favourites; returns the rows affected.
        /// </summary>
        public virtual int USP_RemoveEquipmentFromUserFavouriteList(Nullable<long> userId, Nullable<long> equipmentId)
        {
            // The same two ids as in the add call identify the favourite to drop, not a favourite
            // id.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var equipmentIdParameter = equipmentId.HasValue ?
                new ObjectParameter("EquipmentId", equipmentId) :
                new ObjectParameter("EquipmentId", typeof(long));
    
            // With no output parameters, the returned count is the only signal of whether anything
            // was removed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_RemoveEquipmentFromUserFavouriteList", userIdParameter, equipmentIdParameter);
        }
    
        /// <summary>
        /// One page of the user's favourite equipment.
        /// </summary>
        public virtual ObjectResult<USP_GetUserFavouriteEquipmentList_Result> USP_GetUserFavouriteEquipmentList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // This is the same paged pattern as USP_GetUserEquipmentList, with only the function
            // import name and result type changed.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // pageSize and totalRecords are again caller-owned outputs, readable after the rows
            // are enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserFavouriteEquipmentList_Result>("USP_GetUserFavouriteEquipmentList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// One page of the user's equipment for the redeem-beat flow.
        /// </summary>
        public virtual ObjectResult<USP_GetEquipmentListForRedeemBeat_Result> USP_GetEquipmentListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // Paged by pageIndex with the same caller-owned pageSize and totalRecords outputs as
            // the other lists.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The rows map to USP_GetEquipmentListForRedeemBeat_Result. That type is distinct from
            // the plain user equipment list's result type even though the arguments are identical.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetEquipmentListForRedeemBeat_Result>("USP_GetEquipmentListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// One page of the user's own articles.
        /// </summary>
        public virtual ObjectResult<USP_GetUserArticleList_Result> USP_GetUserArticleList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // The wrapping is identical to the other per-user paged reads.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The rows map to USP_GetUserArticleList_Result, and pageSize and totalRecords are
            // filled from the same procedure call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserArticleList_Result>("USP_GetUserArticleList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Creates an article; the new id comes back through articleID.
        /// </summary>
        public virtual int USP_InsertArticleDetail(Nullable<long> userId, string articleTitle, string description, string relatedLink, string iPAddress, ObjectParameter articleID, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Four inputs plus three outputs: userId, title, description, related link and IP
            // address go in, and articleID, errorCode and errorText come back.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var articleTitleParameter = articleTitle != null ?
                new ObjectParameter("ArticleTitle", articleTitle) :
                new ObjectParameter("ArticleTitle", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            // relatedLink is passed as plain text with no URL check here. Null sends a typed
            // string with no value.
            var relatedLinkParameter = relatedLink != null ?
                new ObjectParameter("RelatedLink", relatedLink) :
                new ObjectParameter("RelatedLink", typeof(string));
    
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            // The returned int is a row count. The new article's id is read from articleID.Value
            // after the call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertArticleDetail", userIdParameter, articleTitleParameter, descriptionParameter, relatedLinkParameter, iPAddressParameter, articleID, errorCode, errorText);
        }
    
        /// <summary>
        /// Detail of one article; isManageDetail true selects the owner's management view.
        /// </summary>
        public virtual ObjectResult<USP_GetArticleDetail_Result> USP_GetArticleDetail(Nullable<bool> isManageDetail, Nullable<long> articleId, Nullable<long> userId)
        {
            // isManageDetail comes first here, while most methods in this file take userId first.
            // Positional callers must keep this order, and a null flag sends a typed bool with no
            // value.
            var isManageDetailParameter = isManageDetail.HasValue ?
                new ObjectParameter("IsManageDetail", isManageDetail) :
                new ObjectParameter("IsManageDetail", typeof(bool));
    
            var articleIdParameter = articleId.HasValue ?
                new ObjectParameter("ArticleId", articleId) :
                new ObjectParameter("ArticleId", typeof(long));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // The same result type serves both the management view and the public view, so fields
            // may be filled differently depending on the flag.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetArticleDetail_Result>("USP_GetArticleDetail", isManageDetailParameter, articleIdParameter, userIdParameter);
        }
    
        /// <summary>
        /// Updates an article of the user; success comes back through result.
        /// </summary>
        public virtual int USP_UpdateArticleDetail(Nullable<long> userId, Nullable<long> articleId, string articleTitle, string description, string relatedLink, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Same text fields as the insert, with articleId added and no IP address argument.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var articleIdParameter = articleId.HasValue ?
                new ObjectParameter("ArticleId", articleId) :
                new ObjectParameter("ArticleId", typeof(long));
    
            var articleTitleParameter = articleTitle != null ?
                new ObjectParameter("ArticleTitle", articleTitle) :
                new ObjectParameter("ArticleTitle", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var relatedLinkParameter = relatedLink != null ?
                new ObjectParameter("RelatedLink", relatedLink) :
                new ObjectParameter("RelatedLink", typeof(string));
    
            // result, errorCode and errorText are outputs. Callers read result.Value for success,
            // since the returned int is only a row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateArticleDetail", userIdParameter, articleIdParameter, articleTitleParameter, descriptionParameter, relatedLinkParameter, result, errorCode, errorText);
        }
    
        /// <summary>
        /// Deletes an article of the user; success comes back through result.
        /// </summary>
        public virtual int USP_DeleteArticle(Nullable<long> articleId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // articleId comes before userId in this signature, the reverse of
            // USP_UpdateArticleDetail. Both are long?, so swapped arguments compile silently.
            var articleIdParameter = articleId.HasValue ?
                new ObjectParameter("ArticleId", articleId) :
                new ObjectParameter("ArticleId", typeof(long));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // The outputs are the same trio as in the update, read after the call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteArticle", articleIdParameter, userIdParameter, result, errorCode, errorText);
        }
    
        /// <summary>
        /// Sets or clears the publish flag of the user's article.
        /// </summary>
        public virtual int USP_UpdateArticlePublishInfo(Nullable<long> userId, Nullable<long> articleId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var articleIdParameter = articleId.HasValue ?
                new ObjectParameter("ArticleId", articleId) :
                new ObjectParameter("ArticleId", typeof(long));
    
            // A null isPublish sends a typed bool with no value, as in the equipment publish
            // method.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));
    
            // Like the equipment version, this has no outputs, so the row count is the only
            // feedback.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateArticlePublishInfo", userIdParameter, articleIdParameter, isPublishParameter);
        }
    
        /// <summary>
        /// One page of the user's favourite articles.
        /// </summary>
        public virtual ObjectResult<USP_GetUserFavouriteArticlesList_Result> USP_GetUserFavouriteArticlesList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // The wrapping is identical to the other per-user paged reads.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The result type is USP_GetUserFavouriteArticlesList_Result, and the outputs follow
            // the usual paged pattern.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserFavouriteArticlesList_Result>("USP_GetUserFavouriteArticlesList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// One page of all published articles, with the user's favourite id and rating.
        /// </summary>
        public virtual ObjectResult<USP_GetArticleList_Result> USP_GetArticleList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // userId is sent even for a list of all published articles, so that each row can carry
            // that user's favourite id and rating.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The outputs follow the usual paged pattern, readable after enumeration.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetArticleList_Result>("USP_GetArticleList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// One page of published articles matching the search text.
        /// </summary>
        public virtual ObjectResult<USP_SearchArticleList_Result> USP_SearchArticleList(Nullable<long> userId, string searchText, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // searchText is passed as given, with no trimming or escaping here. A null sends a
            // typed string with no value, and any matching rules belong to the procedure.
            var searchTextParameter = searchText != null ?
                new ObjectParameter("SearchText", searchText) :
                new ObjectParameter("SearchText", typeof(string));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // Five parameters: three inputs, then the caller-owned pageSize and totalRecords.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_SearchArticleList_Result>("USP_SearchArticleList", userIdParameter, searchTextParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Adds (mode 1) or removes (mode 0) a favourite article; articleId is the article id when adding and the favourite id when removing.
        /// </summary>
        public virtual int USP_AddOrRemoveArticleFavoriteList(Nullable<long> userId, Nullable<int> mode, Nullable<long> articleId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // mode is an int with no range check, so values other than 0 and 1 reach the procedure
            // unchanged. For example, mode 0 with articleId 15 has 15 read as a favourite id.
            var modeParameter = mode.HasValue ?
                new ObjectParameter("Mode", mode) :
                new ObjectParameter("Mode", typeof(int));
    
            var articleIdParameter = articleId.HasValue ?
                new ObjectParameter("ArticleId", articleId) :
                new ObjectParameter("ArticleId", typeof(long));
    
            // The IP address is wrapped as in the other add calls. Null sends a typed string with
            // no value.
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            // iD, errorCode and errorText are outputs, and iD carries the favourite id when
            // adding. The returned int is only the command's row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddOrRemoveArticleFavoriteList", userIdParameter, modeParameter, articleIdParameter, iPAddressParameter, iD, errorCode, errorText);
        }
    
        /// <summary>
        /// One page of the user's articles for the redeem-beat flow.
        /// </summary>
        public virtual ObjectResult<USP_GetArticleListForRedeemBeat_Result> USP_GetArticleListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            // The wrapping is identical to USP_GetEquipmentListForRedeemBeat, applied to articles.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The rows map to USP_GetArticleListForRedeemBeat_Result, and pageSize and
            // totalRecords are set once the rows are read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetArticleListForRedeemBeat_Result>("USP_GetArticleListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    }
}
