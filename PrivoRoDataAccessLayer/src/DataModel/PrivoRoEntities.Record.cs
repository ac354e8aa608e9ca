/*
 * Gives the data-access classes typed C# entry points to stored procedures for producer profiles,
 * favourites, testimonials, shared media, media URLs and calendar events. Every method wraps its
 * nullable arguments in named ObjectParameter objects, adds the output ObjectParameter objects the
 * caller passed in, and calls ExecuteFunction on the ObjectContext beneath this DbContext. It
 * returns either an ObjectResult of typed rows or the int that ExecuteFunction reports. The
 * methods keep no state besides the context. The one order a caller must keep is to read an
 * ObjectResult's rows to the end before reading its output parameters, because Entity Framework
 * fills those outputs only after the reader is consumed.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;

namespace PrivoRo.DataAccessLayer.DataModel
{
    /// <summary>
    /// Wrappers used by RecordDAL, MediaDAL and EventDAL.
    /// </summary>
    public partial class PrivoRoEntities : DbContext
    {
        #region Record

        /// <summary>
        /// One producer profile (ProducerId) as seen by the user, with contact, location, favourite and service XML.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitProducerDetail_Result> USP_GetLastVisitProducerDetail(Nullable<long> userId, Nullable<long> producerId)
        {
            // A present value becomes the parameter's value. A null argument becomes an
            // ObjectParameter that carries only its CLR type, so the procedure receives a database
            // null instead of losing the parameter. The name string has to match the parameter
            // name in the function import, and the typeof has to match its declared type. Example:
            // userId 7 and producerId null give UserId = 7 and ProducerId = null, typed long.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            // DbContext has no ExecuteFunction, so the context is cast to IObjectContextAdapter to
            // reach its ObjectContext. The generic overload materialises each row as
            // USP_GetLastVisitProducerDetail_Result. An ObjectResult can be enumerated only once
            // and streams from the open connection, so a caller that needs the rows twice, or
            // after the context is disposed, must copy them first, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitProducerDetail_Result>("USP_GetLastVisitProducerDetail", userIdParameter, producerIdParameter);
        }

        /// <summary>
        /// Producers matching the search text, nearest first; TotalRecords is set after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetFindProducerList_Result> USP_GetFindProducerList(Nullable<long> userId, Nullable<long> producerId, string searchText, Nullable<decimal> latitude, Nullable<decimal> longitude, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            // Only null is mapped to a database null. An empty or blank search string is sent as a
            // real value, so "no filter" and "empty filter" reach the procedure as two different
            // inputs.
            var searchTextParameter = searchText != null ? new ObjectParameter("SearchText", searchText) : new ObjectParameter("SearchText", typeof(string));

            // Latitude and Longitude are decimal and are checked separately. One of them can
            // therefore arrive as a value while the other arrives as a database null; nothing here
            // requires that both are given together.
            var latitudeParameter = latitude.HasValue ? new ObjectParameter("Latitude", latitude) : new ObjectParameter("Latitude", typeof(decimal));

            var longitudeParameter = longitude.HasValue ? new ObjectParameter("Longitude", longitude) : new ObjectParameter("Longitude", typeof(decimal));

            // totalRecords is not built here. The caller creates it with the procedure's output
            // name and type, keeps the reference, and reads its Value afterwards. It is placed
            // after the five inputs without being wrapped or copied.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindProducerList_Result>("USP_GetFindProducerList", userIdParameter, producerIdParameter, searchTextParameter, latitudeParameter, longitudeParameter, totalRecords);
        }

        /// <summary>
        /// Producers the user marked as favourite.
        /// </summary>
        public virtual ObjectResult<USP_GetFavoriteProducerList_Result> USP_GetFavoriteProducerList(Nullable<long> userId, Nullable<long> favoriteId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // FavoriteId is forwarded next to UserId as a second long filter, and a null
            // favoriteId becomes a typed database null like the other ids.
            var favoriteIdParameter = favoriteId.HasValue ? new ObjectParameter("FavoriteId", favoriteId) : new ObjectParameter("FavoriteId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFavoriteProducerList_Result>("USP_GetFavoriteProducerList", userIdParameter, favoriteIdParameter, totalRecords);
        }

        /// <summary>
        /// Mode 1 adds the producer to the user's favourites, 0 removes it; ID returns the favourite record id.
        /// </summary>
        public virtual int USP_AddOrRemoveProducerFavoriteList(Nullable<long> userId, Nullable<int> mode, Nullable<long> producerId, string iPAddress, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // Mode is forwarded as an int without any check. Only 1 and 0 are described, and any
            // other value reaches the procedure unchanged.
            var modeParameter = mode.HasValue ? new ObjectParameter("Mode", mode) : new ObjectParameter("Mode", typeof(int));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            // IPAddress is forwarded exactly as given. It is not parsed, normalised or validated
            // here.
            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // The non-generic ExecuteFunction returns the affected-row count the provider reports,
            // not the favourite id. The outcome has to be read from iD, errorCode and errorText,
            // which the caller creates before the call and reads afterwards.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AddOrRemoveProducerFavoriteList", userIdParameter, modeParameter, producerIdParameter, iPAddressParameter, iD, errorCode, errorText);
        }

        /// <summary>
        /// Adds a testimonial by the user for a producer.
        /// </summary>
        public virtual int USP_CreateTestimonial(Nullable<long> userId, Nullable<long> producerId, string testimonial, string iPAddress, ObjectParameter result, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            // The testimonial text is sent unchanged, with no trimming or length limit applied in
            // this method. An empty string is stored as a value, not as a database null.
            var testimonialParameter = testimonial != null ? new ObjectParameter("Testimonial", testimonial) : new ObjectParameter("Testimonial", typeof(string));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // result, notificationId, errorCode and errorText are caller-created outputs that this
            // method only forwards. Their names and types must match the procedure's outputs, and
            // their values are available once the call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateTestimonial", userIdParameter, producerIdParameter, testimonialParameter, iPAddressParameter, result, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Testimonials of the user's producer profile, linked or not linked to it (TestimonialModuleStatus).
        /// </summary>
        public virtual ObjectResult<USP_GetMyTestimonialList_Result> USP_GetMyTestimonialList(Nullable<long> userId, Nullable<long> producerId, Nullable<long> testimonialId, Nullable<int> testimonialStatus, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            // TestimonialStatus is forwarded as an int without checking its range. A null status
            // becomes a typed database null rather than a default value.
            var testimonialStatusParameter = testimonialStatus.HasValue ? new ObjectParameter("TestimonialStatus", testimonialStatus) : new ObjectParameter("TestimonialStatus", typeof(int));

            // As in the other list wrappers, TestimonialId and TestimonialStatus both narrow the
            // same call. Passing null for either sends a database null for that parameter.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyTestimonialList_Result>("USP_GetMyTestimonialList", userIdParameter, producerIdParameter, testimonialIdParameter, testimonialStatusParameter, totalRecords);
        }

        /// <summary>
        /// Runs USP_AttachTestimonialToProfile with UserId, ProducerId and TestimonialId. It
        /// returns ExecuteFunction's reported count, while result, linkedToProfileCount, errorCode
        /// and errorText come back through the caller's output parameters.
        /// </summary>
        public virtual int USP_AttachTestimonialToProfile(Nullable<long> userId, Nullable<long> producerId, Nullable<long> testimonialId, ObjectParameter result, ObjectParameter linkedToProfileCount, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_AttachTestimonialToProfile", userIdParameter, producerIdParameter, testimonialIdParameter, result, linkedToProfileCount, errorCode, errorText);
        }

        /// <summary>
        /// Takes the same three inputs and the same four outputs as USP_AttachTestimonialToProfile,
        /// in the same order. Only the procedure it runs is different.
        /// </summary>
        public virtual int USP_DeleteTestimonial(Nullable<long> userId, Nullable<long> producerId, Nullable<long> testimonialId, ObjectParameter result, ObjectParameter linkedToProfileCount, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteTestimonial", userIdParameter, producerIdParameter, testimonialIdParameter, result, linkedToProfileCount, errorCode, errorText);
        }

        /// <summary>
        /// Matches USP_AttachTestimonialToProfile and USP_DeleteTestimonial argument for argument.
        /// This means a call site can switch between the three by name alone, and a mix-up is not
        /// caught by the compiler.
        /// </summary>
        public virtual int USP_DetachTestimonialFromProfile(Nullable<long> userId, Nullable<long> producerId, Nullable<long> testimonialId, ObjectParameter result, ObjectParameter linkedToProfileCount, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DetachTestimonialFromProfile", userIdParameter, producerIdParameter, testimonialIdParameter, result, linkedToProfileCount, errorCode, errorText);
        }

        /// <summary>
        /// Testimonials shown on a producer's profile.
        /// </summary>
        public virtual ObjectResult<USP_GetProducerTestimonialList_Result> USP_GetProducerTestimonialList(Nullable<long> userId, Nullable<long> producerId, Nullable<long> testimonialId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var producerIdParameter = producerId.HasValue ? new ObjectParameter("ProducerId", producerId) : new ObjectParameter("ProducerId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            // The three ids are forwarded as typed longs, with null mapped to a database null.
            // totalRecords follows them as the only output.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetProducerTestimonialList_Result>("USP_GetProducerTestimonialList", userIdParameter, producerIdParameter, testimonialIdParameter, totalRecords);
        }

        /// <summary>
        /// USP_GetMyMusicSoundCloudList, USP_GetMyMusicYouTubeList, USP_GetMediaTrackSharedWithMe
        /// and USP_GetMediaVideoSharedWithMe all take UserId, SharedId and an output totalRecords.
        /// They differ only in the procedure they run and the row type they return.
        /// </summary>
        public virtual ObjectResult<USP_GetMyMusicSoundCloudList_Result> USP_GetMyMusicSoundCloudList(Nullable<long> userId, Nullable<long> sharedId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var sharedIdParameter = sharedId.HasValue ? new ObjectParameter("SharedId", sharedId) : new ObjectParameter("SharedId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyMusicSoundCloudList_Result>("USP_GetMyMusicSoundCloudList", userIdParameter, sharedIdParameter, totalRecords);
        }

        /// <summary>
        /// Same inputs and output as USP_GetMyMusicSoundCloudList; the rows are materialised as
        /// USP_GetMyMusicYouTubeList_Result.
        /// </summary>
        public virtual ObjectResult<USP_GetMyMusicYouTubeList_Result> USP_GetMyMusicYouTubeList(Nullable<long> userId, Nullable<long> sharedId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var sharedIdParameter = sharedId.HasValue ? new ObjectParameter("SharedId", sharedId) : new ObjectParameter("SharedId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyMusicYouTubeList_Result>("USP_GetMyMusicYouTubeList", userIdParameter, sharedIdParameter, totalRecords);
        }

        /// <summary>
        /// Same inputs and output as the two my-music lists above; the rows come back as
        /// USP_GetMediaTrackSharedWithMe_Result.
        /// </summary>
        public virtual ObjectResult<USP_GetMediaTrackSharedWithMe_Result> USP_GetMediaTrackSharedWithMe(Nullable<long> userId, Nullable<long> sharedId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var sharedIdParameter = sharedId.HasValue ? new ObjectParameter("SharedId", sharedId) : new ObjectParameter("SharedId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMediaTrackSharedWithMe_Result>("USP_GetMediaTrackSharedWithMe", userIdParameter, sharedIdParameter, totalRecords);
        }

        /// <summary>
        /// Same inputs and output as USP_GetMediaTrackSharedWithMe; the rows come back as
        /// USP_GetMediaVideoSharedWithMe_Result.
        /// </summary>
        public virtual ObjectResult<USP_GetMediaVideoSharedWithMe_Result> USP_GetMediaVideoSharedWithMe(Nullable<long> userId, Nullable<long> sharedId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var sharedIdParameter = sharedId.HasValue ? new ObjectParameter("SharedId", sharedId) : new ObjectParameter("SharedId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMediaVideoSharedWithMe_Result>("USP_GetMediaVideoSharedWithMe", userIdParameter, sharedIdParameter, totalRecords);
        }

        /// <summary>
        /// Members the user shared one track or video with.
        /// </summary>
        public virtual ObjectResult<USP_GetMemberListWithMediaShared_Result> USP_GetMemberListWithMediaShared(Nullable<long> userId, Nullable<long> mediaId, Nullable<int> mediaType, Nullable<long> sharedId, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var mediaIdParameter = mediaId.HasValue ? new ObjectParameter("MediaId", mediaId) : new ObjectParameter("MediaId", typeof(long));

            // MediaType is forwarded as an int without a range check. A null sends a database null
            // for it.
            var mediaTypeParameter = mediaType.HasValue ? new ObjectParameter("MediaType", mediaType) : new ObjectParameter("MediaType", typeof(int));

            var sharedIdParameter = sharedId.HasValue ? new ObjectParameter("SharedId", sharedId) : new ObjectParameter("SharedId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMemberListWithMediaShared_Result>("USP_GetMemberListWithMediaShared", userIdParameter, mediaIdParameter, mediaTypeParameter, sharedIdParameter, totalRecords);
        }

        /// <summary>
        /// ShareWithIdXML is a UTF-16 XmlSerializer list of user ids (ArrayOfLong).
        /// </summary>
        public virtual int USP_MMShareMediaWithMember(Nullable<long> userId, Nullable<long> bandId, Nullable<long> mediaId, Nullable<int> mediaType, string shareWithIdXML, string iPAddress, ObjectParameter result, ObjectParameter notificationId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // BandId is a separate long input next to UserId. Nothing in this method relates it to
            // ShareWithIdXML.
            var bandIdParameter = bandId.HasValue ? new ObjectParameter("BandId", bandId) : new ObjectParameter("BandId", typeof(long));

            var mediaIdParameter = mediaId.HasValue ? new ObjectParameter("MediaId", mediaId) : new ObjectParameter("MediaId", typeof(long));

            var mediaTypeParameter = mediaType.HasValue ? new ObjectParameter("MediaType", mediaType) : new ObjectParameter("MediaType", typeof(int));

            // The XML is forwarded as a plain string and is not parsed or checked here. An empty
            // list or malformed XML reaches the procedure unchanged, and a null becomes a database
            // null.
            var shareWithIdXMLParameter = shareWithIdXML != null ? new ObjectParameter("ShareWithIdXML", shareWithIdXML) : new ObjectParameter("ShareWithIdXML", typeof(string));

            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // The caller supplies result, notificationId, errorCode and errorText. The int
            // returned is the provider's row count, so the outcome must be read from those
            // outputs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_MMShareMediaWithMember", userIdParameter, bandIdParameter, mediaIdParameter, mediaTypeParameter, shareWithIdXMLParameter, iPAddressParameter, result, notificationId, errorCode, errorText);
        }

        /// <summary>
        /// Takes a single ShareWithId, where USP_MMShareMediaWithMember takes an XML list. Its
        /// outputs are result, errorCode and errorText, with no notification id.
        /// </summary>
        public virtual int USP_DeleteMemberFromSharedMedia(Nullable<long> userId, Nullable<long> shareWithId, Nullable<long> mediaId, Nullable<int> mediaType, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var shareWithIdParameter = shareWithId.HasValue ? new ObjectParameter("ShareWithId", shareWithId) : new ObjectParameter("ShareWithId", typeof(long));

            var mediaIdParameter = mediaId.HasValue ? new ObjectParameter("MediaId", mediaId) : new ObjectParameter("MediaId", typeof(long));

            var mediaTypeParameter = mediaType.HasValue ? new ObjectParameter("MediaType", mediaType) : new ObjectParameter("MediaType", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteMemberFromSharedMedia", userIdParameter, shareWithIdParameter, mediaIdParameter, mediaTypeParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// The user's bands with their members (XML), to share media with.
        /// </summary>
        public virtual ObjectResult<USP_GetShareMediaMasterDetail_Result> USP_GetShareMediaMasterDetail(Nullable<long> userId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // UserId is the only input, and there are no output parameters. The rows can be read
            // whenever the caller likes, without waiting on any output value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetShareMediaMasterDetail_Result>("USP_GetShareMediaMasterDetail", userIdParameter);
        }

        /// <summary>
        /// MediaType 1: SoundCloud track ids, 2: YouTube video ids of the user's music.
        /// </summary>
        public virtual ObjectResult<USP_GetMyMusicMediaId_Result> USP_GetMyMusicMediaId(Nullable<long> userId, Nullable<int> mediaType)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // Only 1 and 2 are described for MediaType. Any other int is sent to the procedure
            // unchanged.
            var mediaTypeParameter = mediaType.HasValue ? new ObjectParameter("MediaType", mediaType) : new ObjectParameter("MediaType", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMyMusicMediaId_Result>("USP_GetMyMusicMediaId", userIdParameter, mediaTypeParameter);
        }

        /// <summary>
        /// Takes one MediaId and no outputs; USP_GetSingleVideoSharedWithMe below has the same
        /// shape. Neither exposes a total count.
        /// </summary>
        public virtual ObjectResult<USP_GetSingleTrackSharedWithMe_Result> USP_GetSingleTrackSharedWithMe(Nullable<long> userId, Nullable<long> mediaId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var mediaIdParameter = mediaId.HasValue ? new ObjectParameter("MediaId", mediaId) : new ObjectParameter("MediaId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSingleTrackSharedWithMe_Result>("USP_GetSingleTrackSharedWithMe", userIdParameter, mediaIdParameter);
        }

        /// <summary>
        /// Same UserId and MediaId pair as USP_GetSingleTrackSharedWithMe; the rows come back as
        /// USP_GetSingleVideoSharedWithMe_Result.
        /// </summary>
        public virtual ObjectResult<USP_GetSingleVideoSharedWithMe_Result> USP_GetSingleVideoSharedWithMe(Nullable<long> userId, Nullable<long> mediaId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var mediaIdParameter = mediaId.HasValue ? new ObjectParameter("MediaId", mediaId) : new ObjectParameter("MediaId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSingleVideoSharedWithMe_Result>("USP_GetSingleVideoSharedWithMe", userIdParameter, mediaIdParameter);
        }

        /// <summary>
        /// Takes UserId and TestimonialId with no outputs. The rows are typed as
        /// USP_GetTestimonialDetailForNotification_Result.
        /// </summary>
        public virtual ObjectResult<USP_GetTestimonialDetailForNotification_Result> USP_GetTestimonialDetailForNotification(Nullable<long> userId, Nullable<long> testimonialId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var testimonialIdParameter = testimonialId.HasValue ? new ObjectParameter("TestimonialId", testimonialId) : new ObjectParameter("TestimonialId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetTestimonialDetailForNotification_Result>("USP_GetTestimonialDetailForNotification", userIdParameter, testimonialIdParameter);
        }

        #endregion

        #region Media

        /// <summary>
        /// Replaces the single media (e.g. profile picture) of a module item; returns the CDN prefix and the old URLs.
        /// </summary>
        public virtual int USP_UpdateSingleMediaType(Nullable<long> userId, Nullable<int> module, Nullable<long> moduleId, Nullable<int> typeOfMedia, string mediaURL, string mediaURL_T, string mediaURL_S, ObjectParameter cDN_URL, ObjectParameter oldURL, ObjectParameter oldURL_T, ObjectParameter oldURL_S, ObjectParameter result)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var moduleParameter = module.HasValue ? new ObjectParameter("Module", module) : new ObjectParameter("Module", typeof(int));

            var moduleIdParameter = moduleId.HasValue ? new ObjectParameter("ModuleId", moduleId) : new ObjectParameter("ModuleId", typeof(long));

            var typeOfMediaParameter = typeOfMedia.HasValue ? new ObjectParameter("TypeOfMedia", typeOfMedia) : new ObjectParameter("TypeOfMedia", typeof(int));

            // The three URL strings are null-checked one by one. Any of MediaURL, MediaURL_T or
            // MediaURL_S can be sent as a database null while the others carry values.
            var mediaURLParameter = mediaURL != null ? new ObjectParameter("MediaURL", mediaURL) : new ObjectParameter("MediaURL", typeof(string));

            var mediaURL_TParameter = mediaURL_T != null ? new ObjectParameter("MediaURL_T", mediaURL_T) : new ObjectParameter("MediaURL_T", typeof(string));

            var mediaURL_SParameter = mediaURL_S != null ? new ObjectParameter("MediaURL_S", mediaURL_S) : new ObjectParameter("MediaURL_S", typeof(string));

            // cDN_URL, the three oldURL outputs and result are filled by the procedure and come
            // back through the caller's ObjectParameter objects. This method reports no errorCode
            // or errorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSingleMediaType", userIdParameter, moduleParameter, moduleIdParameter, typeOfMediaParameter, mediaURLParameter, mediaURL_TParameter, mediaURL_SParameter, cDN_URL, oldURL, oldURL_T, oldURL_S, result);
        }

        /// <summary>
        /// Adds one media item to a module item's gallery; Result returns the new media id.
        /// </summary>
        public virtual int USP_UpdateMultipleMediaType(Nullable<long> userId, Nullable<int> module, Nullable<long> moduleId, Nullable<int> typeOfMedia, string mediaURL, string mediaURL_T, string mediaURL_S, string iPAddress, ObjectParameter cDN_URL, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var moduleParameter = module.HasValue ? new ObjectParameter("Module", module) : new ObjectParameter("Module", typeof(int));

            var moduleIdParameter = moduleId.HasValue ? new ObjectParameter("ModuleId", moduleId) : new ObjectParameter("ModuleId", typeof(long));

            var typeOfMediaParameter = typeOfMedia.HasValue ? new ObjectParameter("TypeOfMedia", typeOfMedia) : new ObjectParameter("TypeOfMedia", typeof(int));

            var mediaURLParameter = mediaURL != null ? new ObjectParameter("MediaURL", mediaURL) : new ObjectParameter("MediaURL", typeof(string));

            var mediaURL_TParameter = mediaURL_T != null ? new ObjectParameter("MediaURL_T", mediaURL_T) : new ObjectParameter("MediaURL_T", typeof(string));

            var mediaURL_SParameter = mediaURL_S != null ? new ObjectParameter("MediaURL_S", mediaURL_S) : new ObjectParameter("MediaURL_S", typeof(string));

            // Unlike USP_UpdateSingleMediaType, this call also sends IPAddress and reports
            // errorCode and errorText. It returns no old URLs.
            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateMultipleMediaType", userIdParameter, moduleParameter, moduleIdParameter, typeOfMediaParameter, mediaURLParameter, mediaURL_TParameter, mediaURL_SParameter, iPAddressParameter, cDN_URL, result, errorCode, errorText);
        }

        public virtual int USP_DeleteMulitpleMedia(Nullable<long> userId, string mediaIds, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // MediaIds carries several ids in one string. This method neither builds nor checks
            // its format, so callers must send the form the procedure expects.
            var mediaIdsParameter = mediaIds != null ? new ObjectParameter("MediaIds", mediaIds) : new ObjectParameter("MediaIds", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteMulitpleMedia", userIdParameter, mediaIdsParameter, result, errorCode, errorText);
        }

        #endregion

        #region Calendar

        /// <summary>
        /// Type 1: today's events, 2: earlier, 3: upcoming, relative to TodayDate.
        /// </summary>
        public virtual ObjectResult<USP_GetUserEventList_Result> USP_GetUserEventList(Nullable<long> userId, Nullable<int> type, Nullable<int> todayDate, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var typeParameter = type.HasValue ? new ObjectParameter("Type", type) : new ObjectParameter("Type", typeof(int));

            // TodayDate is an int, not a DateTime. The caller chooses its encoding, and the
            // procedure compares events against it, so both sides must use the same form.
            var todayDateParameter = todayDate.HasValue ? new ObjectParameter("TodayDate", todayDate) : new ObjectParameter("TodayDate", typeof(int));

            // PageIndex is the only paging input. pageSize is an output the procedure fills, so
            // the caller learns the page size after the rows are read instead of choosing it.
            var pageIndexParameter = pageIndex.HasValue ? new ObjectParameter("PageIndex", pageIndex) : new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserEventList_Result>("USP_GetUserEventList", userIdParameter, typeParameter, todayDateParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Type 1 declines the user's invitation, 2 cancels the event; UsersInEvents returns the other members as XML.
        /// </summary>
        public virtual int USP_DeclineCancelEvent(Nullable<long> userId, Nullable<long> eventId, Nullable<long> eventUserId, Nullable<int> type, string message, ObjectParameter result, ObjectParameter usersInEvents, ObjectParameter notificationId)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var eventIdParameter = eventId.HasValue ? new ObjectParameter("EventId", eventId) : new ObjectParameter("EventId", typeof(long));

            // EventUserId is sent separately from UserId. Nothing here compares the two or derives
            // one from the other.
            var eventUserIdParameter = eventUserId.HasValue ? new ObjectParameter("EventUserId", eventUserId) : new ObjectParameter("EventUserId", typeof(long));

            var typeParameter = type.HasValue ? new ObjectParameter("Type", type) : new ObjectParameter("Type", typeof(int));

            var messageParameter = message != null ? new ObjectParameter("Message", message) : new ObjectParameter("Message", typeof(string));

            // result, usersInEvents and notificationId are the only outputs; this wrapper has no
            // errorCode or errorText. usersInEvents arrives as a string in its ObjectParameter,
            // and the caller has to parse it.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeclineCancelEvent", userIdParameter, eventIdParameter, eventUserIdParameter, typeParameter, messageParameter, result, usersInEvents, notificationId);
        }

        #endregion
    }
}
