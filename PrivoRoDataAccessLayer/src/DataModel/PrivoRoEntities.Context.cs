/*
 * Exposes SQL stored procedures as typed methods on an Entity Framework DbContext. Each method
 * turns its nullable arguments into ObjectParameter objects and calls
 * ObjectContext.ExecuteFunction with the procedure's name. Some methods return an int; the rest
 * return an ObjectResult of rows. Values the procedure writes back go into ObjectParameter
 * arguments that the caller creates, passes in unchanged and reads after the call. The methods
 * share no state apart from the context's connection, so they can be called in any order.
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
        /// Sends fifteen input values to USP_UpdateSpaceDetails and passes the caller's result,
        /// errorCode and errorText ObjectParameters through untouched, so the procedure's outcome
        /// can be read from them after the call. The returned int comes straight from
        /// ExecuteFunction, which reports the number of rows affected, not whether the update
        /// succeeded.
        /// </summary>
        public virtual int USP_UpdateSpaceDetails(Nullable<long> userId, Nullable<long> spaceId, string title, string description, string spaceArea, string audienceCapacity, Nullable<bool> wifi, Nullable<bool> parking, string timingFrom, string timingTo, Nullable<long> emailContactId, Nullable<long> phoneContactId, Nullable<long> locationId, Nullable<System.DateTime> availableFrom, string rentDetailXML, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Every value argument follows this pattern. If the argument has a value, the
            // parameter carries it. If it is null, the parameter is built from the type alone, so
            // the procedure still gets a typed NULL and the argument list keeps its shape.
            // Example: userId = 42 gives UserId = 42, and userId = null gives a NULL long.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var spaceIdParameter = spaceId.HasValue ?
                new ObjectParameter("SpaceId", spaceId) :
                new ObjectParameter("SpaceId", typeof(long));
    
            // String arguments are tested with != null, not HasValue. Only a null reference
            // becomes a typed NULL; any other string, however short, is sent exactly as given.
            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var spaceAreaParameter = spaceArea != null ?
                new ObjectParameter("SpaceArea", spaceArea) :
                new ObjectParameter("SpaceArea", typeof(string));
    
            var audienceCapacityParameter = audienceCapacity != null ?
                new ObjectParameter("AudienceCapacity", audienceCapacity) :
                new ObjectParameter("AudienceCapacity", typeof(string));
    
            // Nullable bools keep three states: true, false, or a typed NULL when the caller gives
            // no value. Whether NULL leaves a column unchanged is decided in the procedure, not
            // here.
            var wifiParameter = wifi.HasValue ?
                new ObjectParameter("Wifi", wifi) :
                new ObjectParameter("Wifi", typeof(bool));
    
            var parkingParameter = parking.HasValue ?
                new ObjectParameter("Parking", parking) :
                new ObjectParameter("Parking", typeof(bool));
    
            var timingFromParameter = timingFrom != null ?
                new ObjectParameter("TimingFrom", timingFrom) :
                new ObjectParameter("TimingFrom", typeof(string));
    
            var timingToParameter = timingTo != null ?
                new ObjectParameter("TimingTo", timingTo) :
                new ObjectParameter("TimingTo", typeof(string));
    
            var emailContactIdParameter = emailContactId.HasValue ?
                new ObjectParameter("EmailContactId", emailContactId) :
                new ObjectParameter("EmailContactId", typeof(long));
    
            var phoneContactIdParameter = phoneContactId.HasValue ?
                new ObjectParameter("PhoneContactId", phoneContactId) :
                new ObjectParameter("PhoneContactId", typeof(long));
    
            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));
    
            // A null availableFrom becomes a NULL DateTime parameter. Any DateTime value is passed
            // unchanged, with no conversion of time zone or kind.
            var availableFromParameter = availableFrom.HasValue ?
                new ObjectParameter("AvailableFrom", availableFrom) :
                new ObjectParameter("AvailableFrom", typeof(System.DateTime));
    
            // The rent detail is passed as one opaque string. It is not parsed or checked here, so
            // malformed content only fails, if at all, inside the procedure.
            var rentDetailXMLParameter = rentDetailXML != null ?
                new ObjectParameter("RentDetailXML", rentDetailXML) :
                new ObjectParameter("RentDetailXML", typeof(string));
    
            // The three output ObjectParameters go in as the same objects the caller supplied, so
            // their values are visible to the caller once this returns. Each parameter name string
            // must match the procedure's parameter name in the model, or the call fails at run
            // time.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSpaceDetails", userIdParameter, spaceIdParameter, titleParameter, descriptionParameter, spaceAreaParameter, audienceCapacityParameter, wifiParameter, parkingParameter, timingFromParameter, timingToParameter, emailContactIdParameter, phoneContactIdParameter, locationIdParameter, availableFromParameter, rentDetailXMLParameter, result, errorCode, errorText);
        }
    
        /// <summary>
        /// Sets the publish state of one space for one user. No output parameters are passed, so
        /// the row count from ExecuteFunction is the only feedback the caller gets.
        /// </summary>
        public virtual int USP_UpdateSpacePublishInfo(Nullable<long> userId, Nullable<long> spaceId, Nullable<bool> isPublish)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var spaceIdParameter = spaceId.HasValue ?
                new ObjectParameter("SpaceId", spaceId) :
                new ObjectParameter("SpaceId", typeof(long));
    
            // A null isPublish goes through as a typed NULL bool rather than being defaulted to
            // false here.
            var isPublishParameter = isPublish.HasValue ?
                new ObjectParameter("IsPublish", isPublish) :
                new ObjectParameter("IsPublish", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSpacePublishInfo", userIdParameter, spaceIdParameter, isPublishParameter);
        }
    
        /// <summary>
        /// Runs the filtered space search and returns its rows as an ObjectResult. pageSize and
        /// totalRecords are caller-created ObjectParameters passed through as they are. With Entity
        /// Framework, output values from a procedure that returns rows are filled in only after the
        /// result has been read to the end or disposed. So read totalRecords after enumerating, not
        /// before.
        /// </summary>
        public virtual ObjectResult<USP_GetFindSpaceList_Filter_Result> USP_GetFindSpaceList_Filter(Nullable<long> userId, string postalCode, Nullable<int> spaceRating, Nullable<int> priceStart, Nullable<int> priceEnd, Nullable<int> capacityStart, Nullable<int> capacityEnd, Nullable<int> sortByRecent, Nullable<int> sortByRating, Nullable<decimal> latitute, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            // A null postalCode becomes a typed NULL string, so whether an absent code means "no
            // postal filter" is up to the procedure.
            var postalCodeParameter = postalCode != null ?
                new ObjectParameter("PostalCode", postalCode) :
                new ObjectParameter("PostalCode", typeof(string));
    
            var spaceRatingParameter = spaceRating.HasValue ?
                new ObjectParameter("SpaceRating", spaceRating) :
                new ObjectParameter("SpaceRating", typeof(int));
    
            // The price and capacity bounds are each sent on their own. Nothing here checks that a
            // start is below its end, and any bound can be NULL on its own.
            var priceStartParameter = priceStart.HasValue ?
                new ObjectParameter("PriceStart", priceStart) :
                new ObjectParameter("PriceStart", typeof(int));
    
            var priceEndParameter = priceEnd.HasValue ?
                new ObjectParameter("PriceEnd", priceEnd) :
                new ObjectParameter("PriceEnd", typeof(int));
    
            var capacityStartParameter = capacityStart.HasValue ?
                new ObjectParameter("CapacityStart", capacityStart) :
                new ObjectParameter("CapacityStart", typeof(int));
    
            var capacityEndParameter = capacityEnd.HasValue ?
                new ObjectParameter("CapacityEnd", capacityEnd) :
                new ObjectParameter("CapacityEnd", typeof(int));
    
            // The sort switches are ints, not bools, so their accepted values are defined by the
            // procedure. They are forwarded as given.
            var sortByRecentParameter = sortByRecent.HasValue ?
                new ObjectParameter("SortByRecent", sortByRecent) :
                new ObjectParameter("SortByRecent", typeof(int));
    
            var sortByRatingParameter = sortByRating.HasValue ?
                new ObjectParameter("SortByRating", sortByRating) :
                new ObjectParameter("SortByRating", typeof(int));
    
            // The name string here must match the function import's parameter name exactly as
            // written. Renaming it on one side only breaks the mapping.
            var latituteParameter = latitute.HasValue ?
                new ObjectParameter("Latitute", latitute) :
                new ObjectParameter("Latitute", typeof(decimal));
    
            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            // The ObjectResult that comes back can be enumerated only once. Materialise it, for
            // example with ToList, if the rows are needed more than once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindSpaceList_Filter_Result>("USP_GetFindSpaceList_Filter", userIdParameter, postalCodeParameter, spaceRatingParameter, priceStartParameter, priceEndParameter, capacityStartParameter, capacityEndParameter, sortByRecentParameter, sortByRatingParameter, latituteParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Forwards a user, a mode, a space and an IP address to the favourite-list procedure. The
        /// procedure reports the affected id and any error through the caller's iD, errorCode and
        /// errorText parameters. The meaning of each mode value lives in the procedure. This method
        /// passes the int through without checking it.
        /// </summary>
        public virtual int USP_AddOrRemoveSpaceFavoriteList(Nullable<long> userId, Nullable<int> mode, Nullable<long> spaceId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var modeParameter = mode.HasValue ?
                new ObjectParameter("Mode", mode) :
                new ObjectParameter("Mode", typeof(int));
    
            var spaceIdParameter = spaceId.HasValue ?
                new ObjectParameter("SpaceId", spaceId) :
                new ObjectParameter("SpaceId", typeof(long));
    
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddOrRemoveSpaceFavoriteList", userIdParameter, modeParameter, spaceIdParameter, iPAddressParameter, iD, errorCode, errorText);
        }
    
        /// <summary>
        /// Pages through a user's favourite spaces with a page index. pageSize and totalRecords are
        /// passed through as ObjectParameters, and their output values become readable after the
        /// returned rows have been fully read.
        /// </summary>
        public virtual ObjectResult<USP_GetUserFavouriteSpaceList_Result> USP_GetUserFavouriteSpaceList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserFavouriteSpaceList_Result>("USP_GetUserFavouriteSpaceList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Has the same shape as the favourite-list method but calls USP_GetUserSpaceList. A null
        /// pageIndex is sent as a typed NULL int, not as the first page.
        /// </summary>
        public virtual ObjectResult<USP_GetUserSpaceList_Result> USP_GetUserSpaceList(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserSpaceList_Result>("USP_GetUserSpaceList", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Takes only a user id and returns the rows of USP_GetUserDetailForExchangeBeat. A null
        /// userId still runs the procedure, with a NULL long argument.
        /// </summary>
        public virtual ObjectResult<USP_GetUserDetailForExchangeBeat_Result> USP_GetUserDetailForExchangeBeat(Nullable<long> userId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserDetailForExchangeBeat_Result>("USP_GetUserDetailForExchangeBeat", userIdParameter);
        }
    
        /// <summary>
        /// Moves an amount of beats from userId to payToUserId. The amount is sent as a double, so
        /// fractional amounts reach the procedure unchanged. The outcome comes back through five
        /// caller-owned output parameters: result, notificationId, remaningBeats, errorCode and
        /// errorText. The returned int is only the affected-row count.
        /// </summary>
        public virtual int USP_PayBeats(Nullable<long> userId, Nullable<long> payToUserId, Nullable<double> beats, ObjectParameter result, ObjectParameter notificationId, ObjectParameter remaningBeats, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var payToUserIdParameter = payToUserId.HasValue ?
                new ObjectParameter("PayToUserId", payToUserId) :
                new ObjectParameter("PayToUserId", typeof(long));
    
            // The amount is not checked for sign or zero here. A negative, zero or NULL value goes
            // to the procedure as given.
            var beatsParameter = beats.HasValue ?
                new ObjectParameter("Beats", beats) :
                new ObjectParameter("Beats", typeof(double));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_PayBeats", userIdParameter, payToUserIdParameter, beatsParameter, result, notificationId, remaningBeats, errorCode, errorText);
        }
    
        /// <summary>
        /// Returns one page of passbook rows for a user, filtered by an int beatType. As with the
        /// other paged calls, totalRecords is readable only after the rows have been fully
        /// enumerated.
        /// </summary>
        public virtual ObjectResult<USP_GetBeatsPassbookDetail_Result> USP_GetBeatsPassbookDetail(Nullable<long> userId, Nullable<int> beatType, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var beatTypeParameter = beatType.HasValue ?
                new ObjectParameter("BeatType", beatType) :
                new ObjectParameter("BeatType", typeof(int));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBeatsPassbookDetail_Result>("USP_GetBeatsPassbookDetail", userIdParameter, beatTypeParameter, pageIndexParameter, pageSize, totalRecords);
        }
    
        /// <summary>
        /// Returns no rows. The totals come only through the totalEarnedBeats and totalSpentBeats
        /// output parameters, which the caller must create and then read after this returns.
        /// </summary>
        public virtual int USP_GetBeatsDetail(Nullable<long> userId, ObjectParameter totalEarnedBeats, ObjectParameter totalSpentBeats)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_GetBeatsDetail", userIdParameter, totalEarnedBeats, totalSpentBeats);
        }
    
        /// <summary>
        /// Creates a lesson from twelve inputs. The new id comes back in the caller's lessonId
        /// parameter, along with errorCode and errorText. The returned int is the row count from
        /// ExecuteFunction, not the lesson id.
        /// </summary>
        public virtual int USP_CreateLessonDetail(Nullable<long> userId, string lessonName, Nullable<int> categoryId, Nullable<int> subCategoryId, Nullable<int> levelId, Nullable<int> ageGroupId, string description, Nullable<bool> isLessonPrivate, string lessonPicURL, string lessonPicURL_T, string iPAddress, string seriesDetailXML, ObjectParameter lessonId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));
    
            var lessonNameParameter = lessonName != null ?
                new ObjectParameter("LessonName", lessonName) :
                new ObjectParameter("LessonName", typeof(string));
    
            // Category, sub-category, level and age group are separate nullable ints. This method
            // does not check that they fit together; any of them may be NULL.
            var categoryIdParameter = categoryId.HasValue ?
                new ObjectParameter("CategoryId", categoryId) :
                new ObjectParameter("CategoryId", typeof(int));
    
            var subCategoryIdParameter = subCategoryId.HasValue ?
                new ObjectParameter("SubCategoryId", subCategoryId) :
                new ObjectParameter("SubCategoryId", typeof(int));
    
            var levelIdParameter = levelId.HasValue ?
                new ObjectParameter("LevelId", levelId) :
                new ObjectParameter("LevelId", typeof(int));
    
            var ageGroupIdParameter = ageGroupId.HasValue ?
                new ObjectParameter("AgeGroupId", ageGroupId) :
                new ObjectParameter("AgeGroupId", typeof(int));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            var isLessonPrivateParameter = isLessonPrivate.HasValue ?
                new ObjectParameter("IsLessonPrivate", isLessonPrivate) :
                new ObjectParameter("IsLessonPrivate", typeof(bool));
    
            var lessonPicURLParameter = lessonPicURL != null ?
                new ObjectParameter("LessonPicURL", lessonPicURL) :
                new ObjectParameter("LessonPicURL", typeof(string));
    
            // The second picture URL is a separate parameter with its own null check, so either
            // URL can be sent while the other is NULL.
            var lessonPicURL_TParameter = lessonPicURL_T != null ?
                new ObjectParameter("LessonPicURL_T", lessonPicURL_T) :
                new ObjectParameter("LessonPicURL_T", typeof(string));
    
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            // Like the rent detail in USP_UpdateSpaceDetails, the series detail is passed as one
            // unparsed string. It becomes a typed NULL only when the reference is null.
            var seriesDetailXMLParameter = seriesDetailXML != null ?
                new ObjectParameter("SeriesDetailXML", seriesDetailXML) :
                new ObjectParameter("SeriesDetailXML", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateLessonDetail", userIdParameter, lessonNameParameter, categoryIdParameter, subCategoryIdParameter, levelIdParameter, ageGroupIdParameter, descriptionParameter, isLessonPrivateParameter, lessonPicURLParameter, lessonPicURL_TParameter, iPAddressParameter, seriesDetailXMLParameter, lessonId, errorCode, errorText);
        }
    }
}
