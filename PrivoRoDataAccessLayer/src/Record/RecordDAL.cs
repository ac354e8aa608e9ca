/*
 * Maps stored-procedure results for producers, producer services, favourites, testimonials and
 * shared music media into view models, and reports each outcome to callers as a status plus either
 * a value or an error. Read methods take the request filter and the caller's UserId, call one
 * procedure on the shared context, and copy each row field by field into a view model. Nested XML
 * columns such as services, ratings, tracks and band members are deserialized with
 * GenericSerializer along the way. Write methods pass output ObjectParameters, and a positive
 * Result, ID or profile id means success; otherwise the database's ErrorCode and ErrorText or a
 * fixed message are returned. Calls on one instance share the context, and in each paged read the
 * TotalRecords output is read only after the row loop.
 */
#region System namespace
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq; 
using System.Web;
#endregion

#region Logging namespace
using NLog;
#endregion

#region Model namespace
using PrivoRo.Models.Record;
using PrivoRo.Models.Media;
using PrivoRo.Models.Common;
using PrivoRo.Models.User;
using PrivoRo.Models.Rating;
#endregion

#region DataModel namespace
using PrivoRo.DataAccessLayer.DataModel;
#endregion

#region Utility namepsace
using PrivoRo.Utilities;
#endregion

namespace PrivoRo.DataAccessLayer.Record
{
    /// <summary>
    /// Data access for producer profiles, producer services, favourite producers, testimonials and
    /// shared music media. Every public method calls one stored procedure through the Entity
    /// Framework context and wraps the outcome in a CommonServiceResponse. Exceptions are logged
    /// and turned into a Fail result, so callers must check Result rather than rely on exceptions.
    /// </summary>
    public class RecordDAL
    {
        /// <summary>
        /// One context per RecordDAL instance, so all calls made through one instance share the
        /// same context and its change tracking.
        /// </summary>
        private PrivoRoEntities _dbContext;

        /// <summary>
        /// Default constructor for user data access layer
        /// </summary>
        public RecordDAL()
        {
            // The context is created once here and every method below reuses it. Two calls on the
            // same RecordDAL therefore go through the same PrivoRoEntities object, while separate
            // RecordDAL instances each open their own.
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// Get Last Visit Producer details
        /// </summary>
        /// <param name="_Request">ModuleIdRequestModel</param>
        /// <returns>AdvancedProducerViewModel</returns>
        public CommonServiceResponse<AdvancedProducerViewModel> GetLastVisitProducerDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // The Info entry is written before any database work. Any Error entry the catch writes
            // for the same call therefore follows it in the log, which lets a reader pair a
            // failure with the method that caused it.
            logger.Info("Data Access Layer: GetLastVisitProducerDetail function called.");

            // The response is created outside the try. The success branch, the not-found branch
            // and the catch all fill this one object, and the single return at the end hands it
            // back whichever path ran.
            CommonServiceResponse<AdvancedProducerViewModel> _Response = new CommonServiceResponse<AdvancedProducerViewModel>();
            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Only the first row is read, so the procedure is expected to return at most one
                // producer.
                USP_GetLastVisitProducerDetail_Result _QueryResult = _dbContext.USP_GetLastVisitProducerDetail(UserId, _Request.ModuleId).FirstOrDefault();

                // The view model is built before the not-found test but reaches the response only
                // on the success branch. On the DataNotFound path Result_value keeps its default,
                // so callers must check Result before reading it.
                AdvancedProducerViewModel _RegisterViewModel = new AdvancedProducerViewModel();

                // Convert.ToInt64 turns a null ProducerId into 0, so a null id is also treated as
                // not found.
                if (_QueryResult != null && Convert.ToInt64(_QueryResult.ProducerId) > 0)
                {
                    #region Producer Information
                    // Identity and company fields are copied without conversion. A null column
                    // therefore reaches the caller as null, not as an empty string, and any
                    // formatting is left to the layers above.
                    _RegisterViewModel.ProducerId = _QueryResult.ProducerId;
                    _RegisterViewModel.ProducerName = _QueryResult.ProducerName;
                    _RegisterViewModel.CompanyName = _QueryResult.CompanyName;
                    _RegisterViewModel.CompanyDetail = _QueryResult.CompanyDetail;
                    // The column names differ from the view-model names: ProfileImageURL maps to
                    // ProfilePicURL and ProfileImageURL_T maps to ProfilePicURL_T. A rename on
                    // either side must be matched in every producer read in this class.
                    _RegisterViewModel.ProfilePicURL = _QueryResult.ProfileImageURL;
                    _RegisterViewModel.ProfilePicURL_T = _QueryResult.ProfileImageURL_T;

                    // ProfilePicLastUpdated keeps its default when the column is null, instead of
                    // being set to 0 by conversion.
                    if (_QueryResult.ProfileImageLastUpdated.HasValue)
                    {
                        // Convert.ToInt32 unboxes the value that HasValue has just confirmed. The
                        // property therefore receives a whole number, and a row without the column
                        // value leaves the default untouched.
                        _RegisterViewModel.ProfilePicLastUpdated = Convert.ToInt32(_QueryResult.ProfileImageLastUpdated);
                    }
                    // LinkedInProfileId and FacebookProfileId are stored under the shorter names
                    // LinkedInProfile and FacebookProfile. Whatever text the columns hold is
                    // passed through unchanged.
                    _RegisterViewModel.LinkedInProfile = _QueryResult.LinkedInProfileId;
                    _RegisterViewModel.FacebookProfile = _QueryResult.FacebookProfileId;
                    _RegisterViewModel.WebsiteLink = _QueryResult.WebsiteLink;
                    _RegisterViewModel.OtherLink = _QueryResult.OtherLink;
                    // IPAddress is the value stored with the producer row in the database, not the
                    // address of the request now being served.
                    _RegisterViewModel.IPAddress = _QueryResult.IPAddress;
                    _RegisterViewModel.CreatedDate = _QueryResult.CreatedDate;
                    if (_QueryResult.AvgRating.HasValue)
                    {
                        // AvgRating is narrowed to float with Convert.ToSingle. When the column is
                        // null the property keeps its default, so a producer with no ratings is
                        // not given an explicit 0 by this code.
                        _RegisterViewModel.AvgRating = Convert.ToSingle(_QueryResult.AvgRating);
                    }
                    if (_QueryResult.UserRating != null)
                    {
                        // Convert.ToString turns the UserRating column into text for the XML
                        // deserializer. Index [0] then keeps only the first RatingViewModel of the
                        // resulting list, and the rest of the list is dropped.
                        _RegisterViewModel.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_QueryResult.UserRating))[0];
                    }
                    // FavoriteId is copied straight from FavouriteProducerId. Whether a producer
                    // the requester has not favourited shows null, 0 or another value depends
                    // entirely on what the procedure puts in that column.
                    _RegisterViewModel.FavoriteId = _QueryResult.FavouriteProducerId;
                    #endregion

                    #region Producer Location
                    // The location block is filled only when LocationId is positive.
                    // Latitude.Value and Logitude.Value throw when those columns are null, and the
                    // catch below then turns the whole call into a Fail.
                    if (_QueryResult.LocationId > 0)
                    {
                        // LocationId is stored on the view model and again as
                        // ProducerLocation.AddressID. Callers can read either, and both hold the
                        // same id.
                        _RegisterViewModel.LocationId = _QueryResult.LocationId;
                        // CountryId, StateId and CityId go through Convert, so a null id becomes 0
                        // inside the location object while the matching name columns stay null.
                        // Example: a row with StateId null and StateName null gives StateID 0 and
                        // StateName null.
                        _RegisterViewModel.ProducerLocation = new UserLocationViewModel()
                        {
                            AddressID = Convert.ToInt64(_QueryResult.LocationId),
                            CountryID = Convert.ToInt32(_QueryResult.CountryId),
                            CountryName = _QueryResult.CountryName,
                            StateID = Convert.ToInt32(_QueryResult.StateId),
                            StateName = _QueryResult.StateName,
                            CityID = Convert.ToInt32(_QueryResult.CityId),
                            City = _QueryResult.City,
                            Street = _QueryResult.Street,
                            Zip = _QueryResult.Zip,
                            Latitude = _QueryResult.Latitude.Value,
                            Logitude = _QueryResult.Logitude.Value
                        };
                    }
                    #endregion

                    #region Producer Email
                    // The email detail object is built only when a contact email id exists, so
                    // ItemEmailDetail stays unset for producers without one. The phone block below
                    // follows the same rule.
                    if (_QueryResult.ContactEmailId.HasValue)
                    {
                        // The email id is stored twice, as ContactEmailId on the view model and as
                        // EmailAddressID inside ItemEmailDetail. Both come from the same column,
                        // so they cannot disagree.
                        _RegisterViewModel.ContactEmailId = Convert.ToInt64(_QueryResult.ContactEmailId);
                        _RegisterViewModel.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_QueryResult.ContactEmailId),
                            EmailAddress = _QueryResult.EmailAddress
                        };
                    }
                    #endregion

                    #region Producer Phone
                    // PhoneNo is copied into PhoneNumber only when ContactPhoneId has a value. A
                    // phone number that arrives without an id is therefore dropped from the
                    // result.
                    if (_QueryResult.ContactPhoneId.HasValue)
                    {
                        _RegisterViewModel.ContactPhoneId = Convert.ToInt64(_QueryResult.ContactPhoneId);
                        _RegisterViewModel.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_QueryResult.ContactPhoneId),
                            PhoneNumber = _QueryResult.PhoneNo
                        };
                    }
                    #endregion

                    #region Producer User
                    // UserId here is the user column of the producer row, not the UserId argument
                    // of this method, which is only passed to the procedure.
                    _RegisterViewModel.UserId = _QueryResult.UserId;
                    #endregion

                    #region Producer Service Detail
                    // ServiceList arrives from the procedure as an XML string. A null or empty
                    // string leaves the list unset rather than empty, which differs from the track
                    // and video lists in GetListServiceProducerDetail.
                    if (!string.IsNullOrEmpty(_QueryResult.ServiceList))
                    {
                        // GenericSerializer is the only step that parses the service XML. Any
                        // exception it raises goes to the catch, and the partly mapped producer is
                        // then discarded in favour of an UnknownError response.
                        _RegisterViewModel.ServiceList = GenericSerializer.XMLDeserializer<List<ProducerServicesViewModel>>(_QueryResult.ServiceList);
                    }
                    #endregion

                    // Success is set only after every mapping step above has run without throwing.
                    // An exception in any of them leaves the catch to set Fail instead.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new AdvancedProducerViewModel();
                    _Response.Result_value = _RegisterViewModel;
                }
                else
                {
                    // Two cases end here: no row at all, or a row whose ProducerId is zero or
                    // negative. Both give the same DataNotFound error.
                    _Response.Result = (int)ResponseStatus.Fail;
                    // This early return skips nothing, because the method returns _Response below
                    // in any case. The early return and the catch produce different error codes:
                    // DataNotFound here, UnknownError on exceptions.
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.DataNotFound, ErrorText = "Data not found." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the procedure call, the row mapping and the XML deserialization
                // all land here. The exception itself goes only to the log, and the caller sees
                // the generic UnknownError text.
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            // The success branch and the catch both reach this return. The not-found branch leaves
            // early with the same object.
            return _Response;

        }

        /// <summary>
        /// Get list of all producer along with filter as per producer name and CompanyName
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<ProducerFilterViewModel></param>
        /// <returns>List<AdvancedProducerViewModel></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFindProducerList(CommonPagingFilterRequest<ProducerFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetFindProducerList function called.");

            // The producers are wrapped in a paging container. Callers read the rows from
            // SearchResult and the total reported by the procedure from LatestCount.
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>>();
            try
            {
                // The call below reads _Request.Filter and Filter.Location. A request without a
                // filter or without a location throws NullReferenceException before the procedure
                // runs, and the catch reports it as UnknownError.
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The TotalRecords output parameter is filled only after every row of the
                // ObjectResult has been read. LatestCount is therefore read after the loop, and
                // moving it before the loop would give an unset value.
                ObjectResult<USP_GetFindProducerList_Result> _QueryResult = _dbContext.USP_GetFindProducerList(UserId, _Request.Filter.ProducerId, _Request.Filter.SearchText, _Request.Filter.Location.Latitude, _Request.Filter.Location.Longitude, _TotalRecords);

                // Rows are gathered in this local list and attached to the response only after the
                // loop ends. An exception partway through the rows therefore never leaves a
                // partial list in the response.
                List<AdvancedProducerViewModel> _ResponseValue = new List<AdvancedProducerViewModel>();
                // An empty result set still gives Success with an empty list. Only a null result
                // takes the Fail branch.
                if (_QueryResult != null)
                {
                    // ObjectResult reads rows from an open data reader and can be enumerated only
                    // once. This loop is the single pass over the result, so a second enumeration
                    // added later would throw.
                    foreach (USP_GetFindProducerList_Result _Producer in _QueryResult)
                    {
                        // A fresh view model is built for each row. The mapping that follows
                        // repeats GetLastVisitProducerDetail field for field, so a change to one
                        // producer mapping normally has to be made in the other producer reads as
                        // well.
                        AdvancedProducerViewModel _RegisterViewModel = new AdvancedProducerViewModel();

                        #region Producer Information
                        // ProducerId is copied without the positive-id check used by the
                        // single-producer read. Every row the procedure returns becomes an entry,
                        // whatever its id.
                        _RegisterViewModel.ProducerId = _Producer.ProducerId;
                        _RegisterViewModel.ProducerName = _Producer.ProducerName;
                        _RegisterViewModel.CompanyName = _Producer.CompanyName;
                        _RegisterViewModel.CompanyDetail = _Producer.CompanyDetail;
                        _RegisterViewModel.ProfilePicURL = _Producer.ProfileImageURL;
                        _RegisterViewModel.ProfilePicURL_T = _Producer.ProfileImageURL_T;

                        if (_Producer.ProfileImageLastUpdated.HasValue)
                        {
                            _RegisterViewModel.ProfilePicLastUpdated = Convert.ToInt32(_Producer.ProfileImageLastUpdated);
                        }
                        _RegisterViewModel.LinkedInProfile = _Producer.LinkedInProfileId;
                        _RegisterViewModel.FacebookProfile = _Producer.FacebookProfileId;
                        _RegisterViewModel.WebsiteLink = _Producer.WebsiteLink;
                        _RegisterViewModel.OtherLink = _Producer.OtherLink;
                        _RegisterViewModel.IPAddress = _Producer.IPAddress;
                        _RegisterViewModel.CreatedDate = _Producer.CreatedDate;
                        if (_Producer.AvgRating.HasValue)
                        {
                            _RegisterViewModel.AvgRating = Convert.ToSingle(_Producer.AvgRating);
                        }
                        if (_Producer.UserRating != null)
                        {
                            // As in the single-producer read, only the first rating of each row's
                            // deserialized list is kept. Each producer in the list gets its own
                            // UserRatingDetail.
                            _RegisterViewModel.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_Producer.UserRating))[0];
                        }
                        // FavoriteId comes from FavouriteProducerId, so it tells the caller
                        // whether this user has already marked the producer as a favourite.
                        _RegisterViewModel.FavoriteId = _Producer.FavouriteProducerId;
                        #endregion

                        #region Producer Location
                        // A location is attached only when LocationId is positive. One row that
                        // has a location but null coordinates makes .Value throw, and that single
                        // row fails the whole list through the catch.
                        if (_Producer.LocationId > 0)
                        {
                            _RegisterViewModel.LocationId = _Producer.LocationId;
                            _RegisterViewModel.ProducerLocation = new UserLocationViewModel()
                            {
                                AddressID = Convert.ToInt64(_Producer.LocationId),
                                CountryID = Convert.ToInt32(_Producer.CountryId),
                                CountryName = _Producer.CountryName,
                                StateID = Convert.ToInt32(_Producer.StateId),
                                StateName = _Producer.StateName,
                                CityID = Convert.ToInt32(_Producer.CityId),
                                City = _Producer.City,
                                Street = _Producer.Street,
                                Zip = _Producer.Zip,
                                Latitude = _Producer.Latitude.Value,
                                Logitude = _Producer.Logitude.Value
                            };
                        }
                        #endregion

                        #region Producer Email
                        // The email block follows the same rule as in the single-producer read.
                        // Producers without a ContactEmailId keep ItemEmailDetail unset, so
                        // callers must check it for null per row.
                        if (_Producer.ContactEmailId.HasValue)
                        {
                            _RegisterViewModel.ContactEmailId = Convert.ToInt64(_Producer.ContactEmailId);
                            _RegisterViewModel.ItemEmailDetail = new UserEmailIdViewModel()
                            {
                                EmailAddressID = Convert.ToInt64(_Producer.ContactEmailId),
                                EmailAddress = _Producer.EmailAddress
                            };
                        }
                        #endregion

                        #region Producer Phone
                        // The phone block is likewise only filled when ContactPhoneId has a value,
                        // so ItemPhoneDetail can be unset for some rows and set for others within
                        // the same page.
                        if (_Producer.ContactPhoneId.HasValue)
                        {
                            _RegisterViewModel.ContactPhoneId = Convert.ToInt64(_Producer.ContactPhoneId);
                            _RegisterViewModel.ItemPhoneDetail = new UserPhoneViewModel()
                            {
                                PhoneID = Convert.ToInt64(_Producer.ContactPhoneId),
                                PhoneNumber = _Producer.PhoneNo
                            };
                        }
                        #endregion

                        #region Producer User
                        // The owning user's id comes from each row. It can differ from the
                        // requester's UserId that was passed to the procedure.
                        _RegisterViewModel.UserId = _Producer.UserId;
                        #endregion

                        #region Producer Service Detail
                        // Each producer gets its own service list from its row's XML. Producers
                        // with a null or empty ServiceList column keep a null list rather than an
                        // empty one.
                        if (!string.IsNullOrEmpty(_Producer.ServiceList))
                        {
                            _RegisterViewModel.ServiceList = GenericSerializer.XMLDeserializer<List<ProducerServicesViewModel>>(_Producer.ServiceList);
                        }
                        #endregion

                        // Rows are added in the order the procedure returns them. No sorting,
                        // paging or de-duplication happens in this method.
                        _ResponseValue.Add(_RegisterViewModel);
                    }
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedProducerViewModel>>();
                    _Response.Result_value.SearchResult = new List<AdvancedProducerViewModel>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // Convert.ToInt32 of a DBNull output value throws, so a procedure that leaves
                    // TotalRecords unset makes the call fail through the catch.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    // This branch only covers a null ObjectResult, and it returns at once. Its
                    // code is UnknownError, while the single-producer read uses DataNotFound when
                    // no producer row exists.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and replaced by UnknownError. Any rows already mapped
                // are discarded, and LatestCount is never set on this path.
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;

        }

        /// <summary>
        /// Get List of Services which producer I have
        /// </summary>
        /// <param name="UserId">Requester Id</param>
        /// <returns>ListServiceProducerViewModel</returns>
        public CommonServiceResponse<ListServiceProducerViewModel> GetListServiceProducerDetail(long UserId)
        {
            logger.Info("Data Access Layer: GetListServiceProducerDetail function called.");

            // This method returns one ListServiceProducerViewModel for the requester, including
            // SoundCloud and YouTube media lists. No list of producers is built here.
            CommonServiceResponse<ListServiceProducerViewModel> _Response = new CommonServiceResponse<ListServiceProducerViewModel>();
            try
            {
                // Only the first row is used; the procedure is expected to return one profile row
                // per user.
                USP_GetListServiceDetail_Result _QueryResult = _dbContext.USP_GetListServiceDetail(UserId).FirstOrDefault();
                // A missing row and a row without a producer profile both return Success with an
                // empty view model. Callers therefore have to inspect the view model's fields, not
                // Result, to tell whether a profile exists.
                if (_QueryResult != null)
                {
                    if (_QueryResult.ProducerId > 0)
                    {
                        ListServiceProducerViewModel _RegisterViewModel = new ListServiceProducerViewModel();

                        #region Producer Information
                        // The mapping matches the producer reads except that UserRating,
                        // FavoriteId and UserId are never copied. In this view model those fields
                        // keep their defaults.
                        _RegisterViewModel.ProducerId = _QueryResult.ProducerId;
                        _RegisterViewModel.ProducerName = _QueryResult.ProducerName;
                        _RegisterViewModel.CompanyName = _QueryResult.CompanyName;
                        _RegisterViewModel.CompanyDetail = _QueryResult.CompanyDetail;
                        _RegisterViewModel.ProfilePicURL = _QueryResult.ProfileImageURL;
                        _RegisterViewModel.ProfilePicURL_T = _QueryResult.ProfileImageURL_T;

                        if (_QueryResult.ProfileImageLastUpdated.HasValue)
                        {
                            _RegisterViewModel.ProfilePicLastUpdated = Convert.ToInt32(_QueryResult.ProfileImageLastUpdated);
                        }
                        _RegisterViewModel.LinkedInProfile = _QueryResult.LinkedInProfileId;
                        _RegisterViewModel.FacebookProfile = _QueryResult.FacebookProfileId;
                        _RegisterViewModel.WebsiteLink = _QueryResult.WebsiteLink;
                        _RegisterViewModel.OtherLink = _QueryResult.OtherLink;
                        _RegisterViewModel.IPAddress = _QueryResult.IPAddress;
                        _RegisterViewModel.CreatedDate = _QueryResult.CreatedDate;
                        // AvgRating keeps its default when null, just as in the other producer
                        // reads.
                        if (_QueryResult.AvgRating.HasValue)
                        {
                            _RegisterViewModel.AvgRating = Convert.ToSingle(_QueryResult.AvgRating);
                        }
                        #endregion

                        #region Producer Location
                        // The same location rule applies here: a positive LocationId is required,
                        // and null coordinates on such a row throw into the catch.
                        if (_QueryResult.LocationId > 0)
                        {
                            _RegisterViewModel.LocationId = _QueryResult.LocationId;
                            _RegisterViewModel.ProducerLocation = new UserLocationViewModel()
                            {
                                AddressID = Convert.ToInt64(_QueryResult.LocationId),
                                CountryID = Convert.ToInt32(_QueryResult.CountryId),
                                CountryName = _QueryResult.CountryName,
                                StateID = Convert.ToInt32(_QueryResult.StateId),
                                StateName = _QueryResult.StateName,
                                CityID = Convert.ToInt32(_QueryResult.CityId),
                                City = _QueryResult.City,
                                Street = _QueryResult.Street,
                                Zip = _QueryResult.Zip,
                                Latitude = _QueryResult.Latitude.Value,
                                Logitude = _QueryResult.Logitude.Value
                            };
                        }
                        #endregion

                        #region Producer Email
                        // The email block only runs when ContactEmailId has a value, so
                        // ItemEmailDetail can stay unset on an otherwise complete profile.
                        if (_QueryResult.ContactEmailId.HasValue)
                        {
                            _RegisterViewModel.ContactEmailId = Convert.ToInt64(_QueryResult.ContactEmailId);
                            _RegisterViewModel.ItemEmailDetail = new UserEmailIdViewModel()
                            {
                                EmailAddressID = Convert.ToInt64(_QueryResult.ContactEmailId),
                                EmailAddress = _QueryResult.EmailAddress
                            };
                        }
                        #endregion

                        #region Producer Phone
                        if (_QueryResult.ContactPhoneId.HasValue)
                        {
                            _RegisterViewModel.ContactPhoneId = Convert.ToInt64(_QueryResult.ContactPhoneId);
                            _RegisterViewModel.ItemPhoneDetail = new UserPhoneViewModel()
                            {
                                PhoneID = Convert.ToInt64(_QueryResult.ContactPhoneId),
                                PhoneNumber = _QueryResult.PhoneNo
                            };
                        }
                        #endregion

                        #region Producer SoundCloud Media
                        // Track and video lists are always non-null after this method succeeds: an
                        // empty XML value becomes an empty list. ServiceList does not follow this
                        // rule and may stay null.
                        if (!string.IsNullOrEmpty(_QueryResult.SoundCloudTrackList))
                        {
                            // The track XML is deserialized into SoundCloudTrackViewModel items.
                            // The property is named SoundCloudTrackIds but holds whole view
                            // models, not just ids.
                            _RegisterViewModel.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(_QueryResult.SoundCloudTrackList);
                        }
                        else
                        {
                            _RegisterViewModel.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                        }
                        #endregion

                        #region Producer YouTube Video
                        if (!string.IsNullOrEmpty(_QueryResult.YouTubeVideoList))
                        {
                            // The video XML becomes a list of YouTubeVideoViewModel items stored
                            // in YouTubeVideoIds, in the same way as the track list above.
                            _RegisterViewModel.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(_QueryResult.YouTubeVideoList);
                        }
                        else
                        {
                            _RegisterViewModel.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                        }
                        #endregion
                        
                        #region Producer Service Detail
                        if (!string.IsNullOrEmpty(_QueryResult.ServiceList))
                        {
                            // Services are deserialized last. An exception here still discards the
                            // media lists built above, because the catch replaces the whole
                            // response.
                            _RegisterViewModel.ServiceList = GenericSerializer.XMLDeserializer<List<ProducerServicesViewModel>>(_QueryResult.ServiceList);
                        }
                        #endregion

                        // This is the only branch that fills the media and service lists. The two
                        // empty branches below return a bare ListServiceProducerViewModel.
                        _Response.Result = (int)ResponseStatus.Success;
                        _Response.Result_value = new ListServiceProducerViewModel();
                        _Response.Result_value = _RegisterViewModel;
                    }
                    else
                    {
                        // No profile (ProducerId 0 or less) is reported as success, unlike
                        // GetLastVisitProducerDetail, which reports DataNotFound for the same
                        // case.
                        _Response.Result = (int)ResponseStatus.Success;
                        // A fresh, empty view model is returned rather than null, so callers can
                        // read its properties without a null check on Result_value.
                        _Response.Result_value = new ListServiceProducerViewModel();
                        return _Response;
                    }
                }
                else
                {
                    // A null row from FirstOrDefault is treated like a row without a profile:
                    // Success with an empty view model, and no error value.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new ListServiceProducerViewModel();
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions reach Fail in this method. Neither a missing row nor a
                // non-positive ProducerId produces an error.
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Service List For Producer
        /// </summary>
        /// <param name="UserId">Requester Id</param>
        /// <returns>List of ServiceMasterViewModel</returns>
        public CommonServiceResponse<List<ServiceMasterViewModel>> GetServiceMasterDetail(long UserId)
        {
            logger.Info("Data Access Layer: GetServiceMasterDetail function called.");

            CommonServiceResponse<List<ServiceMasterViewModel>> _Response = new CommonServiceResponse<List<ServiceMasterViewModel>>();
            try
            {
                // UserId is passed to the procedure, so the list it returns may depend on the
                // requester. This code maps whatever rows come back.
                ObjectResult<USP_GetServiceMasterList_Result> _QueryResult = _dbContext.USP_GetServiceMasterList(UserId);
                if (_QueryResult != null)
                {
                    // The list is created inside the null check, so a null result never produces a
                    // partial list.
                    List<ServiceMasterViewModel> _ResponseValue = new List<ServiceMasterViewModel>();

                    // Each row gives one ServiceMasterViewModel. Only the Id and ServiceName
                    // columns are read, and any other columns of the result are ignored.
                    foreach (USP_GetServiceMasterList_Result _Service in _QueryResult)
                    {
                        ServiceMasterViewModel _ServiceMaster = new ServiceMasterViewModel();

                        _ServiceMaster.Id = _Service.Id;
                        // The procedure column ServiceName maps to ServiceTitle on the view model.
                        _ServiceMaster.ServiceTitle = _Service.ServiceName;

                        _ResponseValue.Add(_ServiceMaster);
                    }

                    // Zero rows still give Success with an empty list. Only a null ObjectResult or
                    // an exception gives Fail.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new List<ServiceMasterViewModel>();
                    _Response.Result_value = _ResponseValue;
                }
                else
                {
                    // A null ObjectResult gives UnknownError, the same code the producer list
                    // reads use for that case.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;

        }

        /// <summary>
        /// Method to create producer profile
        /// </summary>
        /// <param name="_Request">CreateUpdateProducerProfile</param>
        /// <param name="UserId">UserId of loggedin user</param>
        /// <returns>CommonServiceResponse<long></returns>
        public CommonServiceResponse<long> CreateProducerProfile(CreateUpdateProducerProfile _Request, long UserId)
        {
            logger.Info("Data Access Layer: CreateProducerProfile function called.");

            // On success Result_value carries the new profile id. On failure it keeps its default
            // and Error_value holds the reason.
            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {

                // The names given to ObjectParameter must match the procedure's output parameter
                // names exactly, or Entity Framework cannot bind them.
                ObjectParameter _ProducerProfileId = new ObjectParameter("ProducerProfileId", typeof(Int64));
                // ErrorCode and ErrorText are filled by the procedure itself, so the failure
                // details returned below come from the database rather than from this class.
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // Convert.ToBoolean turns a null UseProfilePic into false.
                _dbContext.USP_CreateUserProducerProfile(UserId, _Request.CompanyName, _Request.CompanyDetail, Convert.ToBoolean(_Request.UseProfilePic), _Request.ProfilePicURL, _Request.ProfilePicURL_T, _Request.ContactEmailId, _Request.ContactPhoneId, _Request.LocationId, _Request.LinkedInProfile, _Request.FacebookProfile, _Request.WebsiteLink, _Request.OtherLink, _Request.IPAddress, _ProducerProfileId, _ErrorCode, _ErrorText);

                // Any positive ProducerProfileId is success. Example: an output of 42 gives
                // Success with Result_value 42, while 0 gives Fail with the procedure's ErrorCode
                // and ErrorText.
                if (Convert.ToInt64(_ProducerProfileId.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = Convert.ToInt64(_ProducerProfileId.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // ErrorCode and ErrorText are read only on failure, and come from the
                    // database. If the procedure leaves ErrorCode null, Convert.ToInt32 gives 0.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }

            }
            catch (Exception ex)
            {
                // A thrown exception replaces any database error details with a fixed UnknownError
                // message that names profile creation.
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in creating producer profile." };
            }

            return _Response;
        }

        /// <summary>
        /// Method to update producer profile
        /// </summary>
        /// <param name="_Request">CreateUpdateProducerProfile</param>
        /// <param name="UserId">UserId of loggedin user</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> UpdateProducerProfile(CreateUpdateProducerProfile _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateProducerProfile function called.");

            // Result_value is true only on success. Every failure leaves it false and fills
            // Error_value.
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                // This output is bound by the name "Result" even though the local variable is
                // called _ProducerProfileId. It is treated as a success flag: any value greater
                // than zero counts as updated.
                ObjectParameter _ProducerProfileId = new ObjectParameter("Result", typeof(Int32));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // IsPicChanged is passed as a flag, so the procedure can tell a picture change
                // from a call that only resends the same URLs. A null value becomes false.
                _dbContext.USP_UpdateProducerProfile(_Request.ProducerId, UserId, _Request.CompanyName, _Request.CompanyDetail, _Request.ProfilePicURL, _Request.ProfilePicURL_T, _Request.ContactEmailId, _Request.ContactPhoneId, _Request.LocationId, _Request.LinkedInProfile, _Request.FacebookProfile, _Request.WebsiteLink, _Request.OtherLink, _Request.IPAddress, Convert.ToBoolean(_Request.IsPicChanged), _ProducerProfileId, _ErrorCode, _ErrorText);

                // Example: a Result output of 1 gives Success and true. A Result of 0 gives Fail,
                // with the database ErrorCode and ErrorText copied into Error_value.
                if (Convert.ToInt32(_ProducerProfileId.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // The database's own code and text are passed through, so the error codes a
                    // caller can see here are whatever the procedure defines.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // Exceptions give a message that names profile updating, so a caller can tell it
                // apart from a creation failure.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in updating producer profile." };
            }

            return _Response;
        }

        /// <summary>
        /// Method to create producer service
        /// </summary>
        /// <param name="_Request">ProducerServicesViewModel</param>
        /// <param name="UserId">UserId of loggedin user</param>
        /// <returns>CommonServiceResponse<long></returns>
        public CommonServiceResponse<long> CreateProducerService(ProducerServicesViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: CreateProducerService function called.");

            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                // Result is declared as Int64, matching the Convert.ToInt64 used to read it, so a
                // large service id is returned without narrowing.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // ProducerId, ServiceId, ServiceTitle and Description come from the request.
                // UserId and IPAddress are separate arguments supplied by the caller of this
                // method, not fields of the request.
                _dbContext.USP_CreateProducerService(UserId, _Request.ProducerId, _Request.ServiceId, _Request.ServiceTitle, _Request.Description, IPAddress, _Result, _ErrorCode, _ErrorText);

                // A Result of 0 or less means the procedure refused the insert. Its ErrorCode and
                // ErrorText are then returned to the caller unchanged.
                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    // The Result output holds the new service's id.
                    _Response.Result_value = Convert.ToInt64(_Result.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // Exceptions give a fixed message naming service creation. The database error
                // outputs are not read on this path.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in creating service." };
            }

            return _Response;
        }

        /// <summary>
        /// Method to update producer service
        /// </summary>
        /// <param name="_Request">ProducerServicesViewModel</param>
        /// <param name="UserId">UserId of loggedin user</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> UpdateProducerService(ProducerServicesViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateProducerService function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // Unlike creation, this call names the service by ProducerServiceId and sends
                // neither ProducerId nor an IP address.
                _dbContext.USP_UpdateProducerService(UserId, _Request.ProducerServiceId, _Request.ServiceId, _Request.ServiceTitle, _Request.Description, _Result, _ErrorCode, _ErrorText);

                // Only a positive Result means the service was updated. Otherwise Result_value
                // stays false and the database error details are returned.
                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // Exceptions give a fixed message naming the service update.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in updating service." };
            }

            return _Response;
        }

        /// <summary>
        /// Delete Service
        /// </summary>
        /// <param name="_Request">ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of logged in user</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> DeleteProducerService(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteProducerService function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // ModuleId from the request selects the service that is passed to the procedure,
                // together with the requester's UserId.
                _dbContext.USP_DeleteProducerService(_Request.ModuleId, UserId, _Result, _ErrorCode, _ErrorText);

                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    // A refused delete ignores the procedure's ErrorCode and ErrorText and reports
                    // UnknownError with the same text as an exception. The two cases differ only
                    // in that the catch also writes the exception to the log.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in deleting service." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in deleting service." };
            }

            return _Response;
        }

        /// <summary>
        /// Method to update producer service publish info
        /// </summary>
        /// <param name="_Request">MakePublishUnPublishRequest</param>
        /// <param name="UserId">UserId of loggedin user</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> UpdateProducerServicePublishInfo(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateProducerServicePublishInfo function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                bool _Publish = false;
                // Only Publish == 1 publishes. Any other value, including values above 1,
                // unpublishes.
                if (_Request.Publish == 1)
                {
                    _Publish = true;
                }
                else
                {
                    _Publish = false;
                }

                // The procedure result is converted to an int and must be greater than zero to
                // count as success. No output parameters are used here, unlike the other write
                // methods.
                if (Convert.ToInt32(_dbContext.USP_UpdateProducerServicePublishInfo(UserId, _Request.ModuleId, _Publish)) > 0)
                {
                    // Success requires a positive value from the procedure call. Result_value is
                    // then true.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    // Without an ErrorCode output to read, every refusal reports the same
                    // UnknownError code and message as an exception would.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in updating service publish detail." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in updating service publish detail." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of favorite producer
        /// </summary>
        /// <param name="_Request">ProducerFilterViewModel</param>
        /// <returns>List<AdvancedProducerViewModel></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> GetFavoriteProducerList(CommonPagingFilterRequest<ProducerFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetFavoriteProducerList function called.");

            // This read returns the same paging shape as GetFindProducerList. It sends only
            // UserId, Filter.FavoriteId and the TotalRecords output; no search text or location is
            // passed.
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>>();
            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // A request without a Filter throws when FavoriteId is read, and the catch reports
                // it as UnknownError.
                ObjectResult<USP_GetFavoriteProducerList_Result> _QueryResult = _dbContext.USP_GetFavoriteProducerList(UserId, _Request.Filter.FavoriteId, _TotalRecords);

                List<AdvancedProducerViewModel> _ResponseValue = new List<AdvancedProducerViewModel>();

                if (_QueryResult != null)
                {
                    // As in the find list, the ObjectResult is walked once. Every row becomes an
                    // entry in the order returned.
                    foreach (USP_GetFavoriteProducerList_Result _Producer in _QueryResult)
                    {
                        AdvancedProducerViewModel _RegisterViewModel = new AdvancedProducerViewModel();

                        #region Producer Information
                        _RegisterViewModel.ProducerId = _Producer.ProducerId;
                        // FavoriteId is copied from the same FavouriteProducerId column as in the
                        // find list, here placed right after ProducerId.
                        _RegisterViewModel.FavoriteId = _Producer.FavouriteProducerId;
                        _RegisterViewModel.ProducerName = _Producer.ProducerName;
                        _RegisterViewModel.CompanyName = _Producer.CompanyName;
                        _RegisterViewModel.CompanyDetail = _Producer.CompanyDetail;
                        _RegisterViewModel.ProfilePicURL = _Producer.ProfileImageURL;
                        _RegisterViewModel.ProfilePicURL_T = _Producer.ProfileImageURL_T;

                        if (_Producer.ProfileImageLastUpdated.HasValue)
                        {
                            _RegisterViewModel.ProfilePicLastUpdated = Convert.ToInt32(_Producer.ProfileImageLastUpdated);
                        }
                        _RegisterViewModel.LinkedInProfile = _Producer.LinkedInProfileId;
                        _RegisterViewModel.FacebookProfile = _Producer.FacebookProfileId;
                        _RegisterViewModel.WebsiteLink = _Producer.WebsiteLink;
                        _RegisterViewModel.OtherLink = _Producer.OtherLink;
                        _RegisterViewModel.IPAddress = _Producer.IPAddress;
                        _RegisterViewModel.CreatedDate = _Producer.CreatedDate;
                        // AvgRating keeps its default when null, as in the other producer reads.
                        if (_Producer.AvgRating.HasValue)
                        {
                            _RegisterViewModel.AvgRating = Convert.ToSingle(_Producer.AvgRating);
                        }
                        #endregion

                        #region Producer Location
                        // Positive LocationId only. A row whose coordinates are null throws on
                        // .Value and fails the whole page.
                        if (_Producer.LocationId > 0)
                        {
                            _RegisterViewModel.LocationId = _Producer.LocationId;
                            _RegisterViewModel.ProducerLocation = new UserLocationViewModel()
                            {
                                AddressID = Convert.ToInt64(_Producer.LocationId),
                                CountryID = Convert.ToInt32(_Producer.CountryId),
                                CountryName = _Producer.CountryName,
                                StateID = Convert.ToInt32(_Producer.StateId),
                                StateName = _Producer.StateName,
                                CityID = Convert.ToInt32(_Producer.CityId),
                                City = _Producer.City,
                                Street = _Producer.Street,
                                Zip = _Producer.Zip,
                                Latitude = _Producer.Latitude.Value,
                                Logitude = _Producer.Logitude.Value
                            };
                        }
                        #endregion

                        #region Producer Email
                        // The email detail is built only when an id exists, so entries in the same
                        // page can differ in whether ItemEmailDetail is set.
                        if (_Producer.ContactEmailId.HasValue)
                        {
                            _RegisterViewModel.ContactEmailId = Convert.ToInt64(_Producer.ContactEmailId);
                            _RegisterViewModel.ItemEmailDetail = new UserEmailIdViewModel()
                            {
                                EmailAddressID = Convert.ToInt64(_Producer.ContactEmailId),
                                EmailAddress = _Producer.EmailAddress
                            };
                        }
                        #endregion

                        #region Producer Phone
                        if (_Producer.ContactPhoneId.HasValue)
                        {
                            _RegisterViewModel.ContactPhoneId = Convert.ToInt64(_Producer.ContactPhoneId);
                            _RegisterViewModel.ItemPhoneDetail = new UserPhoneViewModel()
                            {
                                PhoneID = Convert.ToInt64(_Producer.ContactPhoneId),
                                PhoneNumber = _Producer.PhoneNo
                            };
                        }
                        #endregion

                        #region Producer User
                        // The producer's owning user id is taken from the row.
                        _RegisterViewModel.UserId = _Producer.UserId;
                        #endregion

                        #region User Rating Information
                        // Only the first RatingViewModel in the deserialized list is kept. An XML
                        // value that deserializes to an empty list throws at index 0, and the
                        // whole call then fails through the catch.
                        if (_Producer.UserRating != null)
                        {
                            _RegisterViewModel.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_Producer.UserRating))[0];
                        }
                        #endregion
                        
                        #region Producer Service Detail
                        // Each favourite's services are deserialized from its own row. An empty
                        // column leaves that entry's ServiceList null.
                        if (!string.IsNullOrEmpty(_Producer.ServiceList))
                        {
                            _RegisterViewModel.ServiceList = GenericSerializer.XMLDeserializer<List<ProducerServicesViewModel>>(_Producer.ServiceList);
                        }
                        #endregion

                        // Entries keep the procedure's row order.
                        _ResponseValue.Add(_RegisterViewModel);
                    }
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedProducerViewModel>>();
                    _Response.Result_value.SearchResult = new List<AdvancedProducerViewModel>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // Read after the loop for the same reason as in GetFindProducerList: output
                    // parameters are set only once all rows have been read.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    // A null ObjectResult gives UnknownError and returns at once, without a
                    // LatestCount.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;

        }

        /// <summary>
        /// Add Producer To Fav List
        /// </summary>
        /// <param name="_Request">ModuleIdRequestModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <params name="IPAddress">IP Address of Logged In User</params>
        /// <returns>CommonServiceResponse<long></returns>
        public CommonServiceResponse<long> AddProducerToFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddProducerToFavouriteList function called.");

            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                // ID is the single output used for both adding and removing. Its name must match
                // the procedure's parameter for Entity Framework to bind it.
                ObjectParameter _ID = new ObjectParameter("ID", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // 1 selects add. On success the new favourite record id is returned.
                _dbContext.USP_AddOrRemoveProducerFavoriteList(UserId, 1, _Request.ModuleId, IPAddress, _ID, _ErrorCode, _ErrorText);

                // Example: an ID output of 17 returns Success with Result_value 17. An ID of 0
                // returns Fail with the procedure's own ErrorCode and ErrorText.
                if (Convert.ToInt64(_ID.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = Convert.ToInt64(_ID.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // Exceptions give a fixed message naming the add, separate from the remove message
                // below.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in adding producer to favorite list." };
            }

            return _Response;
        }

        /// <summary>
        /// Remove Producer From Fav List
        /// </summary>
        /// <param name="_Request">ModuleIdRequestModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <params name="IPAddress">IP Address of Logged In User</params>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> RemoveProducerFromFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: RemoveProducerFromFavouriteList function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _ID = new ObjectParameter("ID", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // 0 selects remove. Success still depends on a positive ID output, so the
                // procedure must return an id on removal as well.
                _dbContext.USP_AddOrRemoveProducerFavoriteList(UserId, 0, _Request.ModuleId, IPAddress, _ID, _ErrorCode, _ErrorText);

                // Result_value is only a bool here. The positive ID that the procedure reports on
                // removal is checked but not passed on to the caller.
                if (Convert.ToInt64(_ID.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // A refused removal returns the procedure's ErrorCode and ErrorText, as the
                    // add path does.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in removing producer from favorite list." };
            }

            return _Response;
        }

        /// <summary>
        /// Create Testimonial
        /// </summary>
        /// <param name="_Request">TestimonialViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <params name="IPAddress">IP Address of Logged In User</params>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> CreateTestimonial(TestimonialViewModel _Request, long UserId, string IPAddress, out long NotificationId)
        {
            logger.Info("Data Access Layer: CreateTestimonial function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            // An out parameter must be assigned on every path. It is set to 0 before the try, so
            // failures and exceptions leave the caller with 0.
            NotificationId = 0;

            try
            {
                // Result decides success and NotificationId is a second output. Both are filled by
                // the one procedure call below.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int32));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // ProducerId and Testimonial come from the request. UserId and IPAddress are
                // separate arguments supplied by the caller.
                _dbContext.USP_CreateTestimonial(UserId, _Request.ProducerId, _Request.Testimonial, IPAddress, _Result, _NotificationId, _ErrorCode, _ErrorText);

                // Example: Result 1 with a NotificationId output of 55 gives Success, true and
                // NotificationId 55. Result 0 gives Fail and leaves NotificationId at 0.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                    // NotificationId is copied only on success. A null output would become 0
                    // through Convert.ToInt64.
                    NotificationId = Convert.ToInt64(_NotificationId.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // When an exception is thrown after the procedure has run, NotificationId is still
                // 0, because it is only copied on the success branch.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in creating testimonial." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of Testimonials which are not attached to profile
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<TestimonialRequestViewModel></param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<TestimonialViewModel>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialNotAttachedToProfile(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            // This log text names GetFindProducerList, so log entries from this method appear
            // under that name.
            logger.Info("Data Access Layer: GetFindProducerList function called.");

            // Testimonial rows are returned in a paging container. The not-attached, attached and
            // producer testimonial reads all map the same five columns.
            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            try
            {
                // TotalRecords is passed last to the procedure and read only after the rows have
                // been walked.
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The status argument selects which testimonials are returned: NotLinked here,
                // Linked in GetTestimonialAttachedToProfile.
                ObjectResult<USP_GetMyTestimonialList_Result> _QueryResult = _dbContext.USP_GetMyTestimonialList(UserId, _Request.Filter.ProducerId, _Request.Filter.TestimonialId, (int)TestimonialModuleStatus.NotLinked, _TotalRecords);

                // The list is filled by the loop and attached to the response only afterwards.
                List<TestimonialViewModel> _ResponseValue = new List<TestimonialViewModel>();
                if (_QueryResult != null)
                {
                    // Each row maps Id to TestimonialId, Description to Testimonial and
                    // TestimonialBy to UserName. ProducerId and UserId are copied unchanged.
                    foreach (USP_GetMyTestimonialList_Result _Testimonial in _QueryResult)
                    {
                        TestimonialViewModel _RegisterViewModel = new TestimonialViewModel();

                        _RegisterViewModel.TestimonialId = _Testimonial.Id;
                        _RegisterViewModel.ProducerId = _Testimonial.ProducerId;
                        _RegisterViewModel.Testimonial = _Testimonial.Description;
                        _RegisterViewModel.UserId = _Testimonial.UserId;
                        _RegisterViewModel.UserName = _Testimonial.TestimonialBy;

                        _ResponseValue.Add(_RegisterViewModel);
                    }
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<TestimonialViewModel>>();
                    _Response.Result_value.SearchResult = new List<TestimonialViewModel>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // LatestCount is the total reported by the procedure, which can be larger than
                    // the number of rows in SearchResult.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    // A null ObjectResult gives UnknownError and returns at once.
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;

        }

        /// <summary>
        /// Get List of Testimonials which attched to profile
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<TestimonialRequestViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetTestimonialAttachedToProfile(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTestimonialAttachedToProfile function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The procedure and arguments are the same as in the not-attached read except for
                // the Linked status. The two methods differ only in which testimonials come back.
                ObjectResult<USP_GetMyTestimonialList_Result> _QueryResult = _dbContext.USP_GetMyTestimonialList(UserId, _Request.Filter.ProducerId, _Request.Filter.TestimonialId, (int)TestimonialModuleStatus.Linked, _TotalRecords);

                List<TestimonialViewModel> _ResponseValue = new List<TestimonialViewModel>();
                if (_QueryResult != null)
                {
                    // The row mapping is identical to the not-attached read, so a column rename
                    // has to be made in both places.
                    foreach (USP_GetMyTestimonialList_Result _Testimonial in _QueryResult)
                    {
                        TestimonialViewModel _RegisterViewModel = new TestimonialViewModel();

                        _RegisterViewModel.TestimonialId = _Testimonial.Id;
                        _RegisterViewModel.ProducerId = _Testimonial.ProducerId;
                        _RegisterViewModel.Testimonial = _Testimonial.Description;
                        _RegisterViewModel.UserId = _Testimonial.UserId;
                        _RegisterViewModel.UserName = _Testimonial.TestimonialBy;

                        _ResponseValue.Add(_RegisterViewModel);
                    }
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<TestimonialViewModel>>();
                    _Response.Result_value.SearchResult = new List<TestimonialViewModel>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // The total is read after the loop, once the reader has been consumed.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;

        }

        /// <summary>
        /// Attach Testimonials to Profile
        /// </summary>
        /// <param name="_Request">AddRemoveTestimonialFromProfileViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<int></returns>
        public CommonServiceResponse<int> AttachTestimonialToProfile(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: AttachTestimonialToProfile function called.");

            // The int result is the LinkedToProfileCount reported by the procedure, not the id of
            // the attached testimonial.
            CommonServiceResponse<int> _Response = new CommonServiceResponse<int>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int32));
                // Declared as Int64 but read back with Convert.ToInt32, so a count above
                // int.MaxValue would throw and be reported as UnknownError.
                ObjectParameter _LinkedToProfileCount = new ObjectParameter("LinkedToProfileCount", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // ProducerId and TestimonialId from the request are passed after UserId, followed
                // by the four output parameters.
                _dbContext.USP_AttachTestimonialToProfile(UserId, _Request.ProducerId, _Request.TestimonialId, _Result, _LinkedToProfileCount, _ErrorCode, _ErrorText);

                // Example: Result 1 and LinkedToProfileCount 3 give Success with Result_value 3.
                // Result 0 gives Fail with the procedure's error details, and Result_value keeps
                // its default.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = Convert.ToInt32(_LinkedToProfileCount.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in attach testimonial to profile." };
            }

            return _Response;
        }

        /// <summary>
        /// Delete testimonial
        /// </summary>
        /// <param name="_Request">AddRemoveTestimonialFromProfileViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<int></returns>
        public CommonServiceResponse<int> DeleteTestimonial(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteTestimonial function called.");

            // Delete uses the same output set as attach, so after a delete the caller also
            // receives the LinkedToProfileCount the procedure reports.
            CommonServiceResponse<int> _Response = new CommonServiceResponse<int>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int32));
                ObjectParameter _LinkedToProfileCount = new ObjectParameter("LinkedToProfileCount", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // Arguments follow the same order as the attach call: UserId, ProducerId,
                // TestimonialId, then the outputs.
                _dbContext.USP_DeleteTestimonial(UserId, _Request.ProducerId, _Request.TestimonialId, _Result, _LinkedToProfileCount, _ErrorCode, _ErrorText);

                // A positive Result means deleted, and Result_value then carries the count rather
                // than a bool.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = Convert.ToInt32(_LinkedToProfileCount.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in delete testimonial." };
            }

            return _Response;
        }

        /// <summary>
        /// Detach Testimonials to Profile
        /// </summary>
        /// <param name="_Request">AddRemoveTestimonialFromProfileViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<int></returns>
        public CommonServiceResponse<int> DetachTestimonialToProfile(AddRemoveTestimonialFromProfileViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DetachTestimonialToProfile function called.");

            CommonServiceResponse<int> _Response = new CommonServiceResponse<int>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int32));
                ObjectParameter _LinkedToProfileCount = new ObjectParameter("LinkedToProfileCount", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // Detach calls USP_DetachTestimonialFromProfile with the same argument order as
                // attach and delete. Result_value carries the count the procedure reports.
                _dbContext.USP_DetachTestimonialFromProfile(UserId, _Request.ProducerId, _Request.TestimonialId, _Result, _LinkedToProfileCount, _ErrorCode, _ErrorText);

                // A non-positive Result returns the procedure's ErrorCode and ErrorText, as attach
                // and delete do.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = Convert.ToInt32(_LinkedToProfileCount.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in detach testimonial from profile." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of Testimonials of a producer
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<TestimonialRequestViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> GetProducerTestimonialList(CommonPagingFilterRequest<TestimonialRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetProducerTestimonialList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TestimonialViewModel>>>();
            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // This procedure takes no status argument, unlike USP_GetMyTestimonialList, so the
                // procedure alone decides which testimonials are included.
                ObjectResult<USP_GetProducerTestimonialList_Result> _QueryResult = _dbContext.USP_GetProducerTestimonialList(UserId, _Request.Filter.ProducerId, _Request.Filter.TestimonialId, _TotalRecords);

                List<TestimonialViewModel> _ResponseValue = new List<TestimonialViewModel>();
                if (_QueryResult != null)
                {
                    // The mapping is the same five-column mapping used by the other testimonial
                    // lists.
                    foreach (USP_GetProducerTestimonialList_Result _Testimonial in _QueryResult)
                    {
                        TestimonialViewModel _RegisterViewModel = new TestimonialViewModel();

                        _RegisterViewModel.TestimonialId = _Testimonial.Id;
                        _RegisterViewModel.ProducerId = _Testimonial.ProducerId;
                        _RegisterViewModel.Testimonial = _Testimonial.Description;
                        _RegisterViewModel.UserId = _Testimonial.UserId;
                        _RegisterViewModel.UserName = _Testimonial.TestimonialBy;

                        _ResponseValue.Add(_RegisterViewModel);
                    }
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<TestimonialViewModel>>();
                    _Response.Result_value.SearchResult = new List<TestimonialViewModel>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // LatestCount is the procedure's total, read after the rows.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Soundcloud for my music list
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<MyMusicFilterViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetMyMusicSoundCloudTrackList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetMyMusicSoundCloudTrackList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>>();
            // The list is created before the try but attached to the response only on the success
            // branch. After an exception, callers never see a partial list.
            List<MyMusicSoundCloudViewModel> _ResponseValue = new List<MyMusicSoundCloudViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Filter.SharedId is the only filter sent. A request without a Filter throws, and
                // the catch reports it as UnknownError.
                ObjectResult<USP_GetMyMusicSoundCloudList_Result> _QueryResult = _dbContext.USP_GetMyMusicSoundCloudList(UserId, _Request.Filter.SharedId, _TotalRecords);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMyMusicSoundCloudList_Result _TrackList in _QueryResult)
                    {
                        MyMusicSoundCloudViewModel _SoundCloudTrackList = new MyMusicSoundCloudViewModel();

                        // ModuleSoundCloudTrackId maps to TrackId, while SoundCloudTrackId keeps
                        // its own name, so the view model holds both ids.
                        _SoundCloudTrackList.TrackId = _TrackList.ModuleSoundCloudTrackId;
                        _SoundCloudTrackList.SoundCloudTrackId = _TrackList.SoundCloudTrackId;
                        _SoundCloudTrackList.Title = _TrackList.Title;
                        _SoundCloudTrackList.Artist = _TrackList.Artist;
                        _SoundCloudTrackList.URL = _TrackList.URL;
                        _SoundCloudTrackList.ModuleId = _TrackList.ModuleId;
                        // Only the TopicDiscussion module type is mapped. Any other ModuleType
                        // leaves Module at its default value.
                        if (_TrackList.ModuleType != null && Convert.ToInt16(_TrackList.ModuleType) == (int)CMModules.TopicDiscussion)
                        {
                            // Convert.ToInt16 lets a ModuleType column of any numeric type be
                            // compared with the enum's int value. Only a match sets Module.
                            _SoundCloudTrackList.Module = CMModules.TopicDiscussion;
                        }
                        _SoundCloudTrackList.AddedDate = _TrackList.AddedDate;
                        // DiscussCount stays at its default when the column is null, so 0 and "no
                        // count" look the same to callers.
                        if (_TrackList.DiscussCount != null)
                        {
                            _SoundCloudTrackList.DiscussCount = Convert.ToInt32(_TrackList.DiscussCount);
                        }
                        // TopicId is copied whether or not Module was set, so a row of another
                        // module type can still carry a TopicId.
                        _SoundCloudTrackList.TopicId = _TrackList.TopicId;
                        _ResponseValue.Add(_SoundCloudTrackList);
                    }

                    // Zero rows still give Success with an empty SearchResult and whatever total
                    // the procedure reported.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>();
                    // PageIndex is echoed from the request. Paging itself happens in the
                    // procedure, and LatestCount carries the total.
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResponseValue;
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // A null result gives FetchDataFailed here, while the producer methods use
                    // UnknownError for the same case.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // Exceptions give UnknownError, while a null result above gives FetchDataFailed,
                // so the two cases can be told apart by code.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get YouTube Video for my music list
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<MyMusicFilterViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetMyMusicYouTubeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            // This log text names GetModuleYouTubeVideoList, not this method.
            logger.Info("Data Access Layer: GetModuleYouTubeVideoList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>>();
            List<MyMusicYouTubeViewModel> _ResponseValue = new List<MyMusicYouTubeViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The inputs are the same as for the SoundCloud list: UserId, Filter.SharedId and
                // the TotalRecords output.
                ObjectResult<USP_GetMyMusicYouTubeList_Result> _QueryResult = _dbContext.USP_GetMyMusicYouTubeList(UserId, _Request.Filter.SharedId, _TotalRecords);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMyMusicYouTubeList_Result _TrackList in _QueryResult)
                    {
                        MyMusicYouTubeViewModel _YouTubeVideoList = new MyMusicYouTubeViewModel();

                        // ModuleYouTubeVideoId maps to VideoId, while YouTubeVideoId keeps its own
                        // name.
                        _YouTubeVideoList.VideoId = _TrackList.ModuleYouTubeVideoId;
                        _YouTubeVideoList.YouTubeVideoId = _TrackList.YouTubeVideoId;
                        _YouTubeVideoList.Title = _TrackList.Title;
                        _YouTubeVideoList.Artist = _TrackList.Artist;
                        _YouTubeVideoList.URL = _TrackList.URL;
                        // ModuleId is converted here, unlike the SoundCloud list, so a null column
                        // becomes 0 instead of staying null.
                        _YouTubeVideoList.ModuleId = Convert.ToInt64(_TrackList.ModuleId);
                        // This uses the same TopicDiscussion test as the SoundCloud list. Other
                        // module types leave Module at its default.
                        if (_TrackList.ModuleType != null && Convert.ToInt16(_TrackList.ModuleType) == (int)CMModules.TopicDiscussion)
                        {
                            _YouTubeVideoList.Module = CMModules.TopicDiscussion;
                        }
                        _YouTubeVideoList.AddedDate = _TrackList.AddedDate;
                        // DiscussCount follows the same null rule as the SoundCloud list.
                        if (_TrackList.DiscussCount != null)
                        {
                            _YouTubeVideoList.DiscussCount = Convert.ToInt32(_TrackList.DiscussCount);
                        }
                        _YouTubeVideoList.TopicId = _TrackList.TopicId;
                        _ResponseValue.Add(_YouTubeVideoList);
                    }

                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>();
                    // PageIndex is echoed from the request, as in the track list.
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResponseValue;
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // A null result gives FetchDataFailed, matching the other media lists.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of Audio Tracks Shared With Me Detail
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<MyMusicFilterViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<MyMusicSoundCloudViewModel></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> GetTrackSharedWithMeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTrackSharedWithMeList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>>();
            List<MyMusicSoundCloudViewModel> _ResponseValue = new List<MyMusicSoundCloudViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The mapping is identical to GetMyMusicSoundCloudTrackList; only the procedure
                // differs, here USP_GetMediaTrackSharedWithMe.
                ObjectResult<USP_GetMediaTrackSharedWithMe_Result> _QueryResult = _dbContext.USP_GetMediaTrackSharedWithMe(UserId, _Request.Filter.SharedId, _TotalRecords);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMediaTrackSharedWithMe_Result _TrackList in _QueryResult)
                    {
                        MyMusicSoundCloudViewModel _SoundCloudTrackList = new MyMusicSoundCloudViewModel();

                        _SoundCloudTrackList.TrackId = _TrackList.ModuleSoundCloudTrackId;
                        _SoundCloudTrackList.SoundCloudTrackId = _TrackList.SoundCloudTrackId;
                        _SoundCloudTrackList.Title = _TrackList.Title;
                        _SoundCloudTrackList.Artist = _TrackList.Artist;
                        _SoundCloudTrackList.URL = _TrackList.URL;
                        // ModuleId is copied without conversion, as in the SoundCloud list above.
                        _SoundCloudTrackList.ModuleId = _TrackList.ModuleId;
                        if (_TrackList.ModuleType != null && Convert.ToInt16(_TrackList.ModuleType) == (int)CMModules.TopicDiscussion)
                        {
                            _SoundCloudTrackList.Module = CMModules.TopicDiscussion;
                        }
                        _SoundCloudTrackList.AddedDate = _TrackList.AddedDate;
                        if (_TrackList.DiscussCount != null)
                        {
                            _SoundCloudTrackList.DiscussCount = Convert.ToInt32(_TrackList.DiscussCount);
                        }
                        _SoundCloudTrackList.TopicId = _TrackList.TopicId;
                        _ResponseValue.Add(_SoundCloudTrackList);
                    }

                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<MyMusicSoundCloudViewModel>>();
                    // PageIndex is echoed from the request. The paging itself is left to the
                    // procedure.
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResponseValue;
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of Video Tracks Shared With Me Detail
        /// </summary>
        /// <param name="_Request">CommonPagingFilterRequest<MyMusicFilterViewModel></param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<MyMusicYouTubeViewModel></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> GetVideoSharedWithMeList(CommonPagingFilterRequest<MyMusicFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetVideoSharedWithMeList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>>();
            List<MyMusicYouTubeViewModel> _ResponseValue = new List<MyMusicYouTubeViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The mapping is identical to GetMyMusicYouTubeList; only the procedure differs,
                // here USP_GetMediaVideoSharedWithMe.
                ObjectResult<USP_GetMediaVideoSharedWithMe_Result> _QueryResult = _dbContext.USP_GetMediaVideoSharedWithMe(UserId, _Request.Filter.SharedId, _TotalRecords);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMediaVideoSharedWithMe_Result _TrackList in _QueryResult)
                    {
                        MyMusicYouTubeViewModel _YouTubeVideoList = new MyMusicYouTubeViewModel();

                        _YouTubeVideoList.VideoId = _TrackList.ModuleYouTubeVideoId;
                        _YouTubeVideoList.YouTubeVideoId = _TrackList.YouTubeVideoId;
                        _YouTubeVideoList.Title = _TrackList.Title;
                        _YouTubeVideoList.Artist = _TrackList.Artist;
                        _YouTubeVideoList.URL = _TrackList.URL;
                        // ModuleId goes through Convert.ToInt64, so a null column becomes 0,
                        // matching the other YouTube list.
                        _YouTubeVideoList.ModuleId = Convert.ToInt64(_TrackList.ModuleId);
                        if (_TrackList.ModuleType != null && Convert.ToInt16(_TrackList.ModuleType) == (int)CMModules.TopicDiscussion)
                        {
                            _YouTubeVideoList.Module = CMModules.TopicDiscussion;
                        }
                        _YouTubeVideoList.AddedDate = _TrackList.AddedDate;
                        if (_TrackList.DiscussCount != null)
                        {
                            _YouTubeVideoList.DiscussCount = Convert.ToInt32(_TrackList.DiscussCount);
                        }
                        _YouTubeVideoList.TopicId = _TrackList.TopicId;
                        _ResponseValue.Add(_YouTubeVideoList);
                    }

                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<MyMusicYouTubeViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // LatestCount comes from the TotalRecords output after the rows have been
                    // read.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Member List i shared my media with
        /// </summary>
        /// <param name="_Request">ShareMediaRequestViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<List<SharedMediaMemberViewModel>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> GetMemberListMediaSharedWith(ShareMediaRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetMemberListMediaSharedWith function called.");

            // The members a piece of media is shared with are returned in a paging container.
            // Unlike the media lists, no PageIndex is echoed into it.
            CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<SharedMediaMemberViewModel>>>();
            List<SharedMediaMemberViewModel> _ResponseValue = new List<SharedMediaMemberViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // MediaId, MediaType and SharedId are read directly from the request. There is no
                // Filter wrapper, so only a null request throws before the call.
                ObjectResult<USP_GetMemberListWithMediaShared_Result> _QueryResult = _dbContext.USP_GetMemberListWithMediaShared(UserId, _Request.MediaId, _Request.MediaType, _Request.SharedId, _TotalRecords);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMemberListWithMediaShared_Result _MemberList in _QueryResult)
                    {
                        SharedMediaMemberViewModel _Members = new SharedMediaMemberViewModel();

                        // Null SharedWithId or BandId become 0 through Convert.ToInt64.
                        _Members.UserId = Convert.ToInt64(_MemberList.SharedWithId);
                        // UserName and the two picture URLs are copied as they are, so null
                        // columns stay null.
                        _Members.UserName = _MemberList.UserName;
                        _Members.ProfilePicURL = _MemberList.PicURL;
                        _Members.ProfilePicURL_T = _MemberList.ThumbPicURL;
                        // BandId goes through Convert, so a null becomes 0, while BandTitle is
                        // copied unchanged.
                        _Members.BandId = Convert.ToInt64(_MemberList.BandId);
                        _Members.BandTitle = _MemberList.BandTitle;
                        // CreatedDate is converted to an int, so the column is expected to hold a
                        // numeric timestamp rather than a date.
                        _Members.CreatedDate = Convert.ToInt32(_MemberList.CreatedDate);

                        // Members keep the procedure's row order.
                        _ResponseValue.Add(_Members);
                    }

                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new CommonPagingResultContainer<List<SharedMediaMemberViewModel>>();
                    _Response.Result_value.SearchResult = _ResponseValue;
                    // Zero rows still give Success with an empty list.
                    _Response.Result_value.LatestCount = Convert.ToInt32(_TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Share Audio/Video To Band Member
        /// </summary>
        /// <param name="_Request">MultipleSharedMediaRequestViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> ShareMediaWithMember(MultipleSharedMediaRequestViewModel _Request, long UserId, string IPAddress, out long NotificationId)
        {
            logger.Info("Data Access Layer: ShareMediaWithMember function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            // Assigned before the try so that NotificationId is 0 whenever sharing fails.
            NotificationId = 0;

            try
            {
                // Result and NotificationId are both outputs of the one sharing call.
                // NotificationId is copied out only when Result is positive.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                string _ShareWithIdXMLInput = string.Empty;
                // A null ShareWithId sends an empty string, and the procedure decides how to treat
                // a share with no members.
                if (_Request.ShareWithId != null)
                {
                    // UTF-16 serialization is used for this parameter, so the procedure must parse
                    // the XML with that encoding declaration.
                    _ShareWithIdXMLInput = GenericSerializer.XMLSerializeObjectUTF16(_Request.ShareWithId);
                }

                // BandId, MediaId and MediaType come from the request, and all member ids travel
                // as one XML string. Sharing with several members is therefore a single procedure
                // call.
                _dbContext.USP_MMShareMediaWithMember(UserId, _Request.BandId, _Request.MediaId, _Request.MediaType, _ShareWithIdXMLInput, IPAddress, _Result, _NotificationId, _ErrorCode, _ErrorText);

                // Example: Result 1 with NotificationId 90 gives Success and NotificationId 90.
                // Result 0 logs the procedure's ErrorText, returns Fail and leaves NotificationId
                // at 0.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                    NotificationId = Convert.ToInt64(_NotificationId.Value);
                }
                else
                {
                    // The database error text is only written to the log. The caller always gets
                    // the generic UnknownError message.
                    logger.Error(_ErrorText.Value);
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in sharing media." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                // After an exception the out value is still 0, because it was set before the try.
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in sharing media." };
            }

            return _Response;
        }

        /// <summary>
        /// Delete Shared Member
        /// </summary>
        /// <param name="_Request">ShareMediaRequestViewModel</param>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> DeleteMemberFromSharing(ShareMediaRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteMemberFromSharing function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(String));

                // ShareWithId is passed straight to the procedure here, without the XML
                // serialization used when sharing.
                _dbContext.USP_DeleteMemberFromSharedMedia(UserId, _Request.ShareWithId, _Request.MediaId, _Request.MediaType, _Result, _ErrorCode, _ErrorText);

                // Any non-positive Result gives a fixed UnknownError. The procedure's ErrorCode
                // and ErrorText are neither read nor logged on this path.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in deleting member from sharing media." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in deleting member from sharing media." };
            }

            return _Response;
        }

        /// <summary>
        /// Get List of Band for Sharing Media
        /// </summary>
        /// <param name="UserId">UserId</param>
        /// <returns>MyMusicShareMasterViewModel</returns>
        public CommonServiceResponse<List<MyMusicShareMasterViewModel>> GetShareMasterDetail(long UserId)
        {
            logger.Info("Data Access Layer: GetShareMasterDetail function called.");

            CommonServiceResponse<List<MyMusicShareMasterViewModel>> _Response = new CommonServiceResponse<List<MyMusicShareMasterViewModel>>();
            List<MyMusicShareMasterViewModel> _ResponseValue = new List<MyMusicShareMasterViewModel>();
            try
            {
                // Only UserId is sent. Each returned row describes one band, with its members
                // packed as XML.
                ObjectResult<USP_GetShareMediaMasterDetail_Result> _QueryResult = _dbContext.USP_GetShareMediaMasterDetail(UserId);

                if (_QueryResult != null)
                {
                    foreach (USP_GetShareMediaMasterDetail_Result _ShareMedia in _QueryResult)
                    {
                        MyMusicShareMasterViewModel _ShareMediaDetail = new MyMusicShareMasterViewModel();

                        // BandId goes through Convert.ToInt64, so a null band id becomes 0.
                        _ShareMediaDetail.BandId = Convert.ToInt64(_ShareMedia.BandId);
                        _ShareMediaDetail.BandTitle = _ShareMedia.BandTitle;
                        // BandMemberList stays null for a band whose member XML is empty.
                        if (!string.IsNullOrEmpty(_ShareMedia.BandMember))
                        {
                            // The member XML is deserialized into MMBandMemberViewModel items. An
                            // exception here fails the whole list through the catch.
                            _ShareMediaDetail.BandMemberList = GenericSerializer.XMLDeserializer<List<MMBandMemberViewModel>>(_ShareMedia.BandMember);
                        }

                        // Bands keep the procedure's row order.
                        _ResponseValue.Add(_ShareMediaDetail);
                    }

                    // Zero bands still give Success with an empty list.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new List<MyMusicShareMasterViewModel>();
                    _Response.Result_value = _ResponseValue;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new Models.Common.CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Media Id of My SoundCloud or YouTube Media List
        /// </summary>
        /// <param name="_Request">Type,UserId</param>
        /// <returns>List<string></returns>
        public CommonServiceResponse<List<string>> GetMyMusicMediaId(int Type, long UserId)
        {
            logger.Info("Data Access Layer: GetMyMusicMediaId function called.");

            CommonServiceResponse<List<string>> _Response = new CommonServiceResponse<List<string>>();
            List<string> _ResponseValue = new List<string>();
            try
            {
                // Type is passed straight to the procedure after UserId. This method does not
                // check its value.
                ObjectResult<USP_GetMyMusicMediaId_Result> _QueryResult = _dbContext.USP_GetMyMusicMediaId(UserId, Type);

                if (_QueryResult != null)
                {
                    foreach (USP_GetMyMusicMediaId_Result _MediaId in _QueryResult)
                    {
                        // Only the MediaId column is kept, as strings in the order the procedure
                        // returns them. Duplicates are added as they come.
                        _ResponseValue.Add(_MediaId.MediaId);
                    }

                    // An empty result gives Success with an empty list. A null ObjectResult gives
                    // FetchDataFailed.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new List<string>();
                    _Response.Result_value = _ResponseValue;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Shared Single Track Detail
        /// </summary>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <params name="ShareEntryId">Audio Share Entry Id</params>
        /// <returns>CommonServiceResponse<MyMusicSoundCloudViewModel></returns>
        public CommonServiceResponse<MyMusicSoundCloudViewModel> GetSharedAudioDetail(ShareMediaRequestViewModel _Request, long UserId)
        {
            // This log text names GetTrackSharedWithMeList, not this method.
            logger.Info("Data Access Layer: GetTrackSharedWithMeList function called.");

            CommonServiceResponse<MyMusicSoundCloudViewModel> _Response = new CommonServiceResponse<MyMusicSoundCloudViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // _Request.MediaId selects the shared track, and only the first row returned is
                // read.
                USP_GetSingleTrackSharedWithMe_Result _QueryResult = _dbContext.USP_GetSingleTrackSharedWithMe(UserId, _Request.MediaId).FirstOrDefault();

                MyMusicSoundCloudViewModel _SoundCloudTrackList = new MyMusicSoundCloudViewModel();

                if (_QueryResult != null)
                {
                    // A row with a track id of zero or less (null converts to 0) gives
                    // DataNotFound. A null row gives FetchDataFailed instead, so the two cases
                    // carry different codes.
                    if (Convert.ToInt64(_QueryResult.ModuleSoundCloudTrackId) > 0)
                    {
                        // The positive check above means TrackId is always greater than zero on
                        // this path.
                        _SoundCloudTrackList.TrackId = Convert.ToInt64(_QueryResult.ModuleSoundCloudTrackId);
                        _SoundCloudTrackList.SoundCloudTrackId = _QueryResult.SoundCloudTrackId;
                        _SoundCloudTrackList.Title = _QueryResult.Title;
                        _SoundCloudTrackList.Artist = _QueryResult.Artist;
                        _SoundCloudTrackList.URL = _QueryResult.URL;
                        // ModuleId is converted, so a null column becomes 0, as in the YouTube
                        // reads.
                        _SoundCloudTrackList.ModuleId = Convert.ToInt64(_QueryResult.ModuleId);
                        if (_QueryResult.ModuleType != null && Convert.ToInt16(_QueryResult.ModuleType) == (int)CMModules.TopicDiscussion)
                        {
                            _SoundCloudTrackList.Module = CMModules.TopicDiscussion;
                        }
                        // AddedDate is converted to an int here, while the list methods copy it
                        // without conversion.
                        _SoundCloudTrackList.AddedDate = Convert.ToInt32(_QueryResult.AddedDate);
                        if (_QueryResult.DiscussCount != null)
                        {
                            _SoundCloudTrackList.DiscussCount = Convert.ToInt32(_QueryResult.DiscussCount);
                        }
                        // TopicId is copied whether or not Module was set.
                        _SoundCloudTrackList.TopicId = _QueryResult.TopicId;

                        // Success is set only after all fields have been mapped without throwing.
                        _Response.Result = (int)ResponseStatus.Success;
                        _Response.Result_value = new MyMusicSoundCloudViewModel();
                        _Response.Result_value = _SoundCloudTrackList;
                    }
                    else
                    {
                        _Response.Result = (int)ResponseStatus.Fail;
                        // A row whose track id converts to 0 or less gives DataNotFound, and
                        // Result_value is left unset.
                        _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.DataNotFound, ErrorText = "Data not found." };
                    }
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // A null row from FirstOrDefault is reported as FetchDataFailed rather than
                    // DataNotFound.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.FetchDataFailed, ErrorText = "Error in fetching data." };
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Shared Single Video Detail
        /// </summary>
        /// <params name="UserId">User Id of Logged In User</params>
        /// <params name="ShareEntryId">Video Share Entry Id</params>
        /// <returns>CommonServiceResponse<MyMusicYouTubeViewModel></returns>
        public CommonServiceResponse<MyMusicYouTubeViewModel> GetSharedVideoDetail(ShareMediaRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSharedVideoDetail function called.");

            CommonServiceResponse<MyMusicYouTubeViewModel> _Response = new CommonServiceResponse<MyMusicYouTubeViewModel>();

            try
            {
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // _Request.MediaId selects the shared video, and only the first row is read.
                USP_GetSingleVideoSharedWithMe_Result _QueryResult = _dbContext.USP_GetSingleVideoSharedWithMe(UserId, _Request.MediaId).FirstOrDefault();

                MyMusicYouTubeViewModel _YouTubeVideoList = new MyMusicYouTubeViewModel();

                // DBNull.Value.Equals is only true for DBNull, so a null ModuleYouTubeVideoId
                // passes this test and Convert.ToInt64 then gives a VideoId of 0. A missing row
                // and a DBNull id both give DataNotFound, unlike the audio detail, which separates
                // those cases.
                if (_QueryResult != null && !DBNull.Value.Equals(_QueryResult.ModuleYouTubeVideoId))
                {
                    _YouTubeVideoList.VideoId = Convert.ToInt64(_QueryResult.ModuleYouTubeVideoId);
                    _YouTubeVideoList.YouTubeVideoId = _QueryResult.YouTubeVideoId;
                    _YouTubeVideoList.Title = _QueryResult.Title;
                    _YouTubeVideoList.Artist = _QueryResult.Artist;
                    _YouTubeVideoList.URL = _QueryResult.URL;
                    // ModuleId and AddedDate are converted to numbers, so null columns become 0,
                    // as in the audio detail.
                    _YouTubeVideoList.ModuleId = Convert.ToInt64(_QueryResult.ModuleId);
                    if (_QueryResult.ModuleType != null && Convert.ToInt16(_QueryResult.ModuleType) == (int)CMModules.TopicDiscussion)
                    {
                        _YouTubeVideoList.Module = CMModules.TopicDiscussion;
                    }
                    _YouTubeVideoList.AddedDate = Convert.ToInt32(_QueryResult.AddedDate);
                    if (_QueryResult.DiscussCount != null)
                    {
                        _YouTubeVideoList.DiscussCount = Convert.ToInt32(_QueryResult.DiscussCount);
                    }
                    // TopicId is copied whether or not Module was set.
                    _YouTubeVideoList.TopicId = _QueryResult.TopicId;

                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new MyMusicYouTubeViewModel();
                    _Response.Result_value = _YouTubeVideoList;
                    return _Response;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // Both the null-row case and the DBNull case report DataNotFound with the same
                    // text.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.DataNotFound, ErrorText = "Data not found." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }

            return _Response;
        }

        /// <summary>
        /// Get Testimonial Detail for Notification
        /// </summary>
        /// <params name="_Request">TestimonialRequestViewModel</params>
        /// <returns>CommonServiceResponse<TestimonialViewModel></returns>
        public CommonServiceResponse<TestimonialViewModel> GetTestimonialDetail_Notification(TestimonialRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTestimonialDetail_Notification function called.");

            CommonServiceResponse<TestimonialViewModel> _Response = new CommonServiceResponse<TestimonialViewModel>();
            try
            {
                // UserId and _Request.TestimonialId are sent, and only the first row returned is
                // used.
                USP_GetTestimonialDetailForNotification_Result _QueryResult = _dbContext.USP_GetTestimonialDetailForNotification(UserId, _Request.TestimonialId).FirstOrDefault();

                TestimonialViewModel _RegisterViewModel = new TestimonialViewModel();
                // This is the same DBNull test as the video detail. A missing row gives
                // DataNotFound, and a null Id passes the test.
                if (_QueryResult != null && !DBNull.Value.Equals(_QueryResult.Id))
                {
                    // The same column-to-property mapping as the testimonial lists is used, plus
                    // LinkedToProfile below.
                    _RegisterViewModel.TestimonialId = _QueryResult.Id;
                    _RegisterViewModel.ProducerId = _QueryResult.ProducerId;
                    _RegisterViewModel.Testimonial = _QueryResult.Description;
                    _RegisterViewModel.UserId = _QueryResult.UserId;
                    _RegisterViewModel.UserName = _QueryResult.TestimonialBy;
                    // A null LinkedToProfile becomes 0.
                    _RegisterViewModel.LinkedToProfile = Convert.ToInt32(_QueryResult.LinkedToProfile);

                    // A found testimonial returns early with Success. The final return is reached
                    // only from the not-found branch or the catch.
                    _Response.Result = (int)ResponseStatus.Success;
                    _Response.Result_value = new TestimonialViewModel();
                    _Response.Result_value = _RegisterViewModel;
                    return _Response;
                }
                else
                {
                    _Response.Result = (int)ResponseStatus.Fail;
                    // A missing testimonial reports DataNotFound, while exceptions below report
                    // UnknownError.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.DataNotFound, ErrorText = "Data not found." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseStatus.Fail;
                _Response.Error_value = new CommonCustomError() { ErrorCode = (int)ErrorCode.UnknownError, ErrorText = "Error in fetching data." };
            }
            // The not-found branch and the catch both return from here.
            return _Response;
        }

        /// <summary>
        /// One static NLog logger named after this class is shared by all instances.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
