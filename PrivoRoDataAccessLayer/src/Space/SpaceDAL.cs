/*
 * Reads and writes rental space records through stored procedures on one Entity Framework context,
 * and turns the rows into view models wrapped in CommonServiceResponse objects. The read methods
 * call a procedure and copy each row field by field. XML columns for rent, media, rating and
 * meeting data are deserialized along the way. Paged lists read the PageSize and TotalRecords
 * output parameters only after their rows have been enumerated. Most write methods pass output
 * parameters for a new ID or result plus an error code and text, and a value above zero counts as
 * success. Methods with a try block log any exception and return a Failed response with a fixed
 * error code instead of throwing.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Space;
using PrivoRo.Models.User;
using PrivoRo.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Web;

namespace PrivoRo.DataAccessLayer.Space
{
    /// <summary>
    /// Every instance creates its own context in the constructor, so calls made on one instance
    /// share that context object and calls on separate instances do not. The logger is static, so
    /// all instances write through the same one.
    /// </summary>
    public class SpaceDAL
    {
        #region "Private variables"
        /// <summary>
        /// Assigned only in the constructor and used by every procedure call below, so it lives
        /// exactly as long as this object.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so one logger serves every instance. The methods write an Info entry when they
        /// start and an Error entry carrying the exception whenever their catch block runs.
        /// </summary>
        static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region "Constructors"
        /// <summary>
        /// Creating an Entity Framework context does not open a database connection by itself. The
        /// connection is used only when one of the procedure calls below runs.
        /// </summary>
        public SpaceDAL()
        {
            _dbContext = new PrivoRoEntities();
        }
        #endregion

        #region "Public methods"
        /// <summary>
        /// Returns one space's detail for the user and the request's module ID, taken from the
        /// first row of the last-visit procedure. With no row, the response comes back as
        /// constructed: this method sets neither Result_value nor Error_value. A deleted or
        /// unpublished space returns Failed with SP_NOT_AVAILABLE before any field is mapped.
        /// Otherwise every field is copied or deserialized and Result becomes 1. Any exception ends
        /// as Failed with ERROR_FETCHING_DATA, including a null coordinate or an empty XML list
        /// indexed with [0].
        /// </summary>
        public CommonServiceResponse<AdvancedSpaceViewModel> GetLastVisitSpaceDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetLastVisitSpaceDetail function called.");

            // Built up front so that every exit path, including the early availability returns and
            // the catch, fills and returns the same object.
            CommonServiceResponse<AdvancedSpaceViewModel> _Response = new CommonServiceResponse<AdvancedSpaceViewModel>();
            try
            {
                //Get Space detail from database
                var _ResultSP = (_dbContext.USP_GetLastVisitSpaceDetail(UserId, _Request.ModuleId)).FirstOrDefault();
                // FirstOrDefault reads only the first row. Any further rows the procedure yields
                // are ignored, and no rows at all skips straight to the final return.
                if (_ResultSP != null)
                {
                    // Created before the availability checks, but filled and attached to the
                    // response only when both checks pass.
                    AdvancedSpaceViewModel _Result = new AdvancedSpaceViewModel();

                    //If space deleted
                    if (Convert.ToBoolean(_ResultSP.IsDeleted))
                    {
                        // IsDeleted goes through Convert.ToBoolean, so a null column converts to
                        // false and the space counts as not deleted.
                        _Response.Result = (int)ResponseType.Failed;
                        _Response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = PrivoRoExceptions.SP_NOT_AVAILABLE,
                            ErrorText = "Space not available."
                        };
                        return _Response;
                    }

                    //If space not published
                    if (!Convert.ToBoolean(_ResultSP.Publish))
                    {
                        // Publish uses the same conversion, so a null column reads as false and
                        // the space is rejected as unpublished. The deleted check runs first, but
                        // both checks return the same code and text, so the caller cannot tell the
                        // two cases apart.
                        _Response.Result = (int)ResponseType.Failed;
                        _Response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = PrivoRoExceptions.SP_NOT_AVAILABLE,
                            ErrorText = "Space not available."
                        };
                        return _Response;
                    }

                    // From here the space has passed both checks. Plain columns are copied across
                    // unchanged before the converted and deserialized ones.
                    _Result.SpaceId = _ResultSP.SpaceId;
                    _Result.Title = _ResultSP.Title;
                    _Result.Description = _ResultSP.Description;
                    _Result.SpaceArea = _ResultSP.Space_Area;
                    _Result.Capacity = _ResultSP.Capacity;

                    // Only the stored value 1 becomes Yes. A null, 0 or any other number such as 2
                    // becomes No. For example, Wifi = 1 gives Yes, Wifi = 0 gives No, and Wifi =
                    // null also gives No.
                    if (_ResultSP.Wifi.HasValue)
                    {
                        if (Convert.ToInt32(_ResultSP.Wifi) == 1)
                        {
                            _Result.WiFi = IsYesNo.Yes;
                        }
                        else
                        {
                            _Result.WiFi = IsYesNo.No;
                        }
                    }
                    else
                    {
                        _Result.WiFi = IsYesNo.No;
                    }
                    // Parking follows the same mapping as WiFi: 1 gives Yes, and any other value
                    // or null gives No.
                    if (_ResultSP.Parking.HasValue)
                    {
                        if (Convert.ToInt32(_ResultSP.Parking) == 1)
                        {
                            _Result.Parking = IsYesNo.Yes;
                        }
                        else
                        {
                            _Result.Parking = IsYesNo.No;
                        }
                    }
                    else
                    {
                        _Result.Parking = IsYesNo.No;
                    }
                    // Opening and closing times are passed through as stored, with no conversion
                    // or range check.
                    _Result.TimingFrom = _ResultSP.TimingFrom;
                    _Result.TimingTo = _ResultSP.TimingTo;
                    // AvailableDate stays unset when the column is null. Otherwise
                    // ToShortDateString formats the date with the server thread's current culture,
                    // so the same date can come out day-first or month-first depending on that
                    // culture.
                    if (_ResultSP.AvailableFrom.HasValue)
                    {
                        _Result.AvailableDate = Convert.ToDateTime(_ResultSP.AvailableFrom).ToShortDateString();
                    }
                    // The detail row's CreatedDate is assigned directly, while the list methods
                    // cast it to long first.
                    _Result.CreatedDate = _ResultSP.CreatedDate;
                    // The rating is written only when the column has a value, so an unrated space
                    // keeps whatever default AverageRating has in the view model.
                    if (_ResultSP.AvgRating.HasValue)
                    {
                        _Result.AverageRating = Convert.ToSingle(_ResultSP.AvgRating);
                    }

                    // Starts as an empty list, so RentDetail ends up as an empty list rather than
                    // null when the XML column is null or empty.
                    List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                    if (!string.IsNullOrEmpty(_ResultSP.RentDetail))
                    {
                        // The column holds XML for a whole list, so one space can carry several
                        // rent entries, each with its own currency ID.
                        _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultSP.RentDetail));
                        if (_RentDetail.Count() > 0)
                        {
                            foreach (var item in _RentDetail)
                            {
                                // Only USD entries get a Price. Entries in any other currency keep
                                // whatever Price the deserializer produced. For example, a Rent of
                                // 40 with the USD currency ID gets Price = Money(40.0, USD).
                                if (item.CurrencyId == (int)CurrenyCodes.USD)
                                {
                                    item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                }
                            }
                        }
                    }
                    // Assigned outside the if, so the empty list from above is stored when there
                    // is no rent XML.
                    _Result.RentDetail = _RentDetail;

                    // The rating XML is parsed as a list and only its first element is kept. An
                    // empty list makes the [0] index throw, and the catch turns that into the
                    // generic fetch error for the whole call.
                    if (_ResultSP.UserRating != null)
                    {
                        _Result.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_ResultSP.UserRating))[0];
                    }

                    // Nullable IDs pass through Convert, so a null location, country, state or
                    // city ID becomes 0. Latitude and Logitude use .Value instead, which throws on
                    // null and sends the whole call to the catch. The Logitude spelling is the
                    // same on the row and on the view model.
                    _Result.ItemLocation = new UserLocationViewModel()
                    {
                        AddressID = Convert.ToInt64(_ResultSP.LocationId),
                        CountryID = Convert.ToInt32(_ResultSP.CountryId),
                        CountryName = _ResultSP.CountryName,
                        StateID = Convert.ToInt32(_ResultSP.StateId),
                        StateName = _ResultSP.StateName,
                        CityID = Convert.ToInt32(_ResultSP.CityId),
                        City = _ResultSP.City,
                        Street = _ResultSP.Street,
                        Zip = _ResultSP.Zip,
                        Latitude = _ResultSP.Latitude.Value,
                        Logitude = _ResultSP.Logitude.Value
                    };

                    // A null contact ID converts to 0, so a space without an email record still
                    // gets an ItemEmailDetail object, with ID 0 and whatever address text the row
                    // holds.
                    _Result.ItemEmailDetail = new UserEmailIdViewModel
                    {
                        EmailAddressID = Convert.ToInt64(_ResultSP.EmailContactDetailId),
                        EmailAddress = _ResultSP.EmailAddress
                    };

                    // The phone detail is built the same way: a null contact ID becomes 0 and the
                    // number is copied as stored.
                    _Result.ItemPhoneDetail = new UserPhoneViewModel
                    {
                        PhoneID = Convert.ToInt64(_ResultSP.PhoneContactDetailId),
                        PhoneNumber = _ResultSP.PhoneNo
                    };

                    // Defaults to an empty list, like the rent list, so SpaceImageList is an empty
                    // list instead of null when the row has no media XML.
                    List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                    if (!string.IsNullOrEmpty(_ResultSP.Media))
                    {
                        _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultSP.Media));
                    }
                    _Result.SpaceImageList = _MediaInfo;

                    // A null FavouriteId converts to 0, and so does a null owner UserId on the
                    // next line.
                    _Result.FavoriteId = Convert.ToInt64(_ResultSP.FavouriteId);
                    _Result.UserId = Convert.ToInt64(_ResultSP.UserId);
                    _Result.OwnerName = _ResultSP.OwnerName;

                    // Only the first meeting in the XML list is kept. The string check skips null
                    // and empty text, but a well-formed empty list still throws on [0] and ends in
                    // the catch.
                    if (!string.IsNullOrEmpty(_ResultSP.MeetingScheduled))
                    {
                        _Result.MeetingScheduled = GenericSerializer.XMLDeserializer<List<SpaceScheduleMeetingViewModel>>(Convert.ToString(_ResultSP.MeetingScheduled))[0];
                    }

                    // The success code and the filled result are set only after every mapping step
                    // has finished. An exception partway through therefore leaves Result_value
                    // unset and the catch overwrites Result with Failed.
                    _Response.Result = 1;
                    _Response.Result_value = _Result;
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here: from the procedure, a Convert call, a .Value on null,
                // an [0] on an empty list, or the XML deserializer. The details go only to the
                // log, and the caller sees the fixed ERROR_FETCHING_DATA code and text.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Pages through spaces for the caller by passing the user ID, the request's latitude and
        /// longitude and the page index to the procedure. Each row is mapped the same way as in the
        /// single-space reads. The procedure decides the page size and returns it, along with the
        /// total count, through output parameters. Rows get no deleted or published check here, so
        /// the list holds whatever the procedure returns. A null Filter or UserLocation in the
        /// request throws before the procedure runs, and the catch reports it as a fetch error.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceList(CommonPagingFilterRequest<SpaceFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetFindSpaceList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            try
            {

                #region "Execute Stored Procedure and save search result to result array"
                // Both are output parameters that the procedure fills. Their names have to match
                // the procedure's parameter names for Entity Framework to bind them.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetFindSpaceList(UserId
                                                                , _Request.Filter.UserLocation.Latitude
                                                                , _Request.Filter.UserLocation.Longitude
                                                                , _Request.PageIndex
                                                                , _PageSize
                                                                , _TotalRecords);

                //Put search result into array
                List<AdvancedSpaceViewModel> _Result = new List<AdvancedSpaceViewModel>();
                // A null result skips the loop but still goes on to build a successful, empty
                // page. Only an exception turns this method into Failed.
                if (_ResultSP != null)
                {
                    // Results from an Entity Framework stored procedure can be enumerated only
                    // once, so all of the mapping happens in this single pass over the rows.
                    foreach (var _ResultItem in _ResultSP)
                    {
                        AdvancedSpaceViewModel _ListItem = new AdvancedSpaceViewModel();

                        _ListItem.SpaceId = _ResultItem.SpaceId;
                        _ListItem.Title = _ResultItem.Title;
                        _ListItem.Description = _ResultItem.Description;
                        _ListItem.SpaceArea = _ResultItem.Space_Area;
                        _ListItem.Capacity = _ResultItem.Capacity;

                        // Same WiFi mapping as the detail read: 1 gives Yes, and null or any other
                        // value gives No.
                        if (_ResultItem.Wifi.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Wifi) == 1)
                            {
                                _ListItem.WiFi = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.WiFi = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.WiFi = IsYesNo.No;
                        }

                        // Same mapping for Parking: 1 gives Yes, and anything else gives No.
                        if (_ResultItem.Parking.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Parking) == 1)
                            {
                                _ListItem.Parking = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.Parking = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.Parking = IsYesNo.No;
                        }

                        _ListItem.TimingFrom = _ResultItem.TimingFrom;
                        _ListItem.TimingTo = _ResultItem.TimingTo;

                        // Left unset for a null date. Otherwise it is formatted with the server's
                        // current culture, as in the detail read.
                        if (_ResultItem.AvailableFrom.HasValue)
                        {
                            _ListItem.AvailableDate = Convert.ToDateTime(_ResultItem.AvailableFrom).ToShortDateString();
                        }

                        // The explicit cast to long is applied to every row, so all items in the
                        // page carry CreatedDate as a long.
                        _ListItem.CreatedDate = (long)_ResultItem.CreatedDate;

                        // An unrated row leaves AverageRating at its default instead of writing 0.
                        if (_ResultItem.AvgRating.HasValue)
                        {
                            _ListItem.AverageRating = Convert.ToSingle(_ResultItem.AvgRating);
                        }

                        // An empty list by default, so an item without rent XML gets an empty
                        // RentDetail instead of null.
                        List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.RentDetail))
                        {
                            _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultItem.RentDetail));
                            if (_RentDetail.Count() > 0)
                            {
                                foreach (var item in _RentDetail)
                                {
                                    // Only USD entries are priced. For example, a Rent of 15 in
                                    // USD becomes Money(15.0, USD), while a rent in another
                                    // currency is left without a Price set here.
                                    if (item.CurrencyId == (int)CurrenyCodes.USD)
                                    {
                                        item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                    }
                                }
                            }

                        }
                        _ListItem.RentDetail = _RentDetail;

                        // Only the first rating is kept. An empty rating list throws on [0], and
                        // that fails the whole page rather than just this row.
                        if (_ResultItem.UserRating != null)
                        {
                            _ListItem.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_ResultItem.UserRating))[0];
                        }

                        // A row with a null latitude or longitude throws on .Value and the catch
                        // discards the whole page. Null IDs simply become 0.
                        _ListItem.ItemLocation = new UserLocationViewModel()
                        {
                            AddressID = Convert.ToInt64(_ResultItem.LocationId),
                            CountryID = Convert.ToInt32(_ResultItem.CountryId),
                            CountryName = _ResultItem.CountryName,
                            StateID = Convert.ToInt32(_ResultItem.StateId),
                            StateName = _ResultItem.StateName,
                            CityID = Convert.ToInt32(_ResultItem.CityId),
                            City = _ResultItem.City,
                            Street = _ResultItem.Street,
                            Zip = _ResultItem.Zip,
                            Latitude = _ResultItem.Latitude.Value,
                            Logitude = _ResultItem.Logitude.Value
                        };

                        // A null contact ID converts to 0, so every item gets an email and a phone
                        // object even when the row has no contact record.
                        _ListItem.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(_ResultItem.EmailContactDetailId),
                            EmailAddress = _ResultItem.EmailAddress
                        };

                        _ListItem.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(_ResultItem.PhoneContactDetailId),
                            PhoneNumber = _ResultItem.PhoneNo
                        };

                        // Media XML is optional. Without it the item carries an empty image list.
                        List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.Media))
                        {
                            _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultItem.Media));
                        }
                        _ListItem.SpaceImageList = _MediaInfo;

                        // A null favourite or owner ID converts to 0.
                        _ListItem.FavoriteId = Convert.ToInt64(_ResultItem.FavouriteId);
                        _ListItem.UserId = Convert.ToInt64(_ResultItem.UserId);
                        _ListItem.OwnerName = _ResultItem.OwnerName;

                        // A non-empty meeting XML must contain at least one entry, because [0] on
                        // an empty list throws and fails the page.
                        if (!string.IsNullOrEmpty(_ResultItem.MeetingScheduled))
                        {
                            _ListItem.MeetingScheduled = GenericSerializer.XMLDeserializer<List<SpaceScheduleMeetingViewModel>>(Convert.ToString(_ResultItem.MeetingScheduled))[0];
                        }


                        // Items are added in the order the procedure returned them, so the
                        // procedure's ordering is the order the caller sees.
                        _Result.Add(_ListItem);
                    }
                }
                #endregion



                #region "Prepared result container instance and return"
                // The page is marked successful even when no rows came back. An empty SearchResult
                // together with the procedure's counts is a normal outcome.
                _Response.Result = 1;

                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedSpaceViewModel>>();
                _Response.Result_value.SearchResult = _Result;
                // PageIndex echoes the request rather than anything the procedure returns. A
                // request past the last page therefore comes back with that same index and an
                // empty list.
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Read only at this point because Entity Framework fills output parameters after
                // the result rows have been read to the end. Reading them before the loop would
                // not see the procedure's values.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(_PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(_TotalRecords.Value);

                #endregion

            }
            catch (Exception ex)
            {
                // Any failure, whether in the procedure, the filter access or the mapping of a
                // single row, discards the whole page and reports the same generic fetch error.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Works like GetFindSpaceList, but sends a filtering procedure the postal code, rating,
        /// rent range, capacity range and two sort switches as well as the location and page index.
        /// The sort switches are sent as ints through Convert.ToInt32. Rows are mapped the same
        /// way, with one difference: AvgRating is converted without a HasValue check. Paging values
        /// come back through the same two output parameters, which are read after the rows.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFindSpaceListByFilter(CommonPagingFilterRequest<SpaceFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetFindSpaceListByFilter function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            try
            {

                #region "Execute Stored Procedure and save search result to result array"
                // Filled by the procedure. Their values stay unread until the row loop below has
                // consumed every row.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetFindSpaceList_Filter(UserId
                                                                , _Request.Filter.PostalCode
                                                                , _Request.Filter.Rating
                                                                , _Request.Filter.RentStart
                                                                , _Request.Filter.RentEnd
                                                                , _Request.Filter.CapacityStart
                                                                , _Request.Filter.CapacityEnd
                                                                , Convert.ToInt32(_Request.Filter.SortByRecent)
                                                                , Convert.ToInt32(_Request.Filter.SortByRating)
                                                                , _Request.Filter.UserLocation.Latitude
                                                                , _Request.Filter.UserLocation.Longitude
                                                                , _Request.PageIndex
                                                                , _PageSize
                                                                , _TotalRecords);

                //Put search result into array
                List<AdvancedSpaceViewModel> _Result = new List<AdvancedSpaceViewModel>();
                // A null result gives a successful response with an empty list.
                if (_ResultSP != null)
                {
                    // Read once, in the procedure's own order, which is where the two sort
                    // switches take effect.
                    foreach (var _ResultItem in _ResultSP)
                    {
                        AdvancedSpaceViewModel _ListItem = new AdvancedSpaceViewModel();

                        _ListItem.SpaceId = _ResultItem.SpaceId;
                        _ListItem.Title = _ResultItem.Title;
                        _ListItem.Description = _ResultItem.Description;
                        _ListItem.SpaceArea = _ResultItem.Space_Area;
                        _ListItem.Capacity = _ResultItem.Capacity;

                        // Same WiFi rule as in the other reads: 1 is Yes, and null or anything
                        // else is No.
                        if (_ResultItem.Wifi.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Wifi) == 1)
                            {
                                _ListItem.WiFi = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.WiFi = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.WiFi = IsYesNo.No;
                        }

                        // Same rule for Parking.
                        if (_ResultItem.Parking.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Parking) == 1)
                            {
                                _ListItem.Parking = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.Parking = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.Parking = IsYesNo.No;
                        }

                        _ListItem.TimingFrom = _ResultItem.TimingFrom;
                        _ListItem.TimingTo = _ResultItem.TimingTo;

                        // Formatted with the current culture when present, and otherwise left
                        // unset.
                        if (_ResultItem.AvailableFrom.HasValue)
                        {
                            _ListItem.AvailableDate = Convert.ToDateTime(_ResultItem.AvailableFrom).ToShortDateString();
                        }

                        _ListItem.CreatedDate = (long)_ResultItem.CreatedDate;

                        // Unlike the other reads there is no HasValue check here. Convert.ToSingle
                        // turns a null value into 0, so an unrated space shows an average of 0
                        // instead of keeping the default.
                        _ListItem.AverageRating = Convert.ToSingle(_ResultItem.AvgRating);

                        // Starts empty, so items without rent XML carry an empty list.
                        List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.RentDetail))
                        {
                            _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultItem.RentDetail));
                            if (_RentDetail.Count() > 0)
                            {
                                foreach (var item in _RentDetail)
                                {
                                    // Only USD rents receive a Money price, built from Rent
                                    // converted to double.
                                    if (item.CurrencyId == (int)CurrenyCodes.USD)
                                    {
                                        item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                    }
                                }
                            }

                        }
                        _ListItem.RentDetail = _RentDetail;

                        // Only the first deserialized rating is used. An empty list throws and
                        // fails the page.
                        if (_ResultItem.UserRating != null)
                        {
                            _ListItem.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_ResultItem.UserRating))[0];
                        }

                        // Null coordinates throw on .Value and fail the whole filtered page. Null
                        // IDs convert to 0.
                        _ListItem.ItemLocation = new UserLocationViewModel()
                        {
                            AddressID = Convert.ToInt64(_ResultItem.LocationId),
                            CountryID = Convert.ToInt32(_ResultItem.CountryId),
                            CountryName = _ResultItem.CountryName,
                            StateID = Convert.ToInt32(_ResultItem.StateId),
                            StateName = _ResultItem.StateName,
                            CityID = Convert.ToInt32(_ResultItem.CityId),
                            City = _ResultItem.City,
                            Street = _ResultItem.Street,
                            Zip = _ResultItem.Zip,
                            Latitude = _ResultItem.Latitude.Value,
                            Logitude = _ResultItem.Logitude.Value
                        };

                        // Contact objects are always created, and null IDs convert to 0.
                        _ListItem.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(_ResultItem.EmailContactDetailId),
                            EmailAddress = _ResultItem.EmailAddress
                        };

                        _ListItem.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(_ResultItem.PhoneContactDetailId),
                            PhoneNumber = _ResultItem.PhoneNo
                        };

                        // An item without media XML gets an empty image list.
                        List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.Media))
                        {
                            _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultItem.Media));
                        }
                        _ListItem.SpaceImageList = _MediaInfo;

                        // Null IDs become 0 through Convert.ToInt64.
                        _ListItem.FavoriteId = Convert.ToInt64(_ResultItem.FavouriteId);
                        _ListItem.UserId = Convert.ToInt64(_ResultItem.UserId);
                        _ListItem.OwnerName = _ResultItem.OwnerName;

                        // Only the first scheduled meeting is kept.
                        if (!string.IsNullOrEmpty(_ResultItem.MeetingScheduled))
                        {
                            _ListItem.MeetingScheduled = GenericSerializer.XMLDeserializer<List<SpaceScheduleMeetingViewModel>>(Convert.ToString(_ResultItem.MeetingScheduled))[0];
                        }

                        _Result.Add(_ListItem);
                    }
                }
                #endregion



                #region "Prepared result container instance and return"
                // Success is reported even for an empty page, together with the counts from the
                // procedure.
                _Response.Result = 1;

                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedSpaceViewModel>>();
                _Response.Result_value.SearchResult = _Result;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Taken from the output parameters after the loop, because Entity Framework fills
                // them only once the rows have been read through.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(_PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(_TotalRecords.Value);

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception replaces the whole page with the fixed fetch error.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Queries nothing and sets no field. Callers get the response object exactly as its
        /// constructor leaves it, whatever filter or user they pass.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> SearchSpaceList(CommonPagingFilterRequest<SpaceFilterViewModel> _Request, long UserId)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();

            return _Response;
        }

        /// <summary>
        /// Adds the space to the user's favorites by calling the shared add-or-remove procedure
        /// with the Active status. RemoveSpaceFromFavouriteList calls the same procedure with
        /// InActive, so the status argument alone selects the operation. The client IP address is
        /// passed through to the procedure. A positive ID output becomes the result. Zero or less
        /// returns the procedure's own error code and text.
        /// </summary>
        public CommonServiceResponse<long> AddSpaceToFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddSpaceToFavouriteList function called.");

            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // ID, ErrorCode and ErrorText are output parameters. Their names have to match the
                // procedure's parameter names for Entity Framework to bind the values.
                ObjectParameter _ResultFromSP = new ObjectParameter("ID", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                //Execute Stored Procedure
                _dbContext.USP_AddOrRemoveSpaceFavoriteList(UserId
                                                        , (int)StorePSStatusId.Active
                                                        , _Request.ModuleId
                                                        , IPAddress
                                                        , _ResultFromSP
                                                        , _ErrorCode
                                                        , _ErrorText);
                #endregion

                // The procedure reports failure through the ID rather than by raising an error.
                // For example, an ID of 0 together with an error code gives a Failed response
                // carrying that code and text unchanged.
                if (Convert.ToInt64(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = Convert.ToInt64(_ResultFromSP.Value);
                }
                else
                {
                    // Copies the procedure's error code and text, so the caller sees
                    // database-defined messages here and not the fixed text from the catch.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Only thrown exceptions reach this point. A failure the procedure reports itself
                // goes through the branch above and keeps the procedure's own code.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in adding space to favorite list."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Sends the InActive status to the same procedure used for adding, and reports true when
        /// it hands back a positive ID. The ID itself is not passed on to the caller.
        /// </summary>
        public CommonServiceResponse<bool> RemoveSpaceFromFavouriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: RemoveBandFromFavoriteList function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // Same three output parameters as the add path, since both methods call the same
                // procedure.
                ObjectParameter _ResultFromSP = new ObjectParameter("ID", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                //Execute Stored Procedure
                _dbContext.USP_AddOrRemoveSpaceFavoriteList(UserId
                                                        , (int)StorePSStatusId.InActive
                                                        , _Request.ModuleId
                                                        , IPAddress
                                                        , _ResultFromSP
                                                        , _ErrorCode
                                                        , _ErrorText);
                #endregion

                // A positive ID means the removal went through. Zero or less returns the
                // procedure's error code and text as Failed.
                if (Convert.ToInt64(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions get a fixed code and text of their own, separate from the errors the
                // procedure reports.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in removing space from favorite list."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Pages through the spaces the procedure lists for the user and copies each row's Publish
        /// flag, so the caller can see the published state of every item. The mapping differs from
        /// the search lists. Every item gets a zeroed placeholder rating. Location is built only
        /// when a LocationId exists. FavoriteId, UserId, OwnerName and MeetingScheduled are not
        /// set. Page size and total count come from output parameters read after the rows.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserSpaceList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            try
            {

                #region "Execute Stored Procedure and save search result to result array"
                // Output parameters, read only after the row loop below has finished.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetUserSpaceList(UserId
                                                                , _Request.PageIndex
                                                                , _PageSize
                                                                , _TotalRecords);

                //Put search result into array
                List<AdvancedSpaceViewModel> _Result = new List<AdvancedSpaceViewModel>();
                // A null result still gives a successful, empty page.
                if (_ResultSP != null)
                {
                    // Single pass over the rows, because a stored procedure result can be
                    // enumerated only once.
                    foreach (var _ResultItem in _ResultSP)
                    {
                        AdvancedSpaceViewModel _ListItem = new AdvancedSpaceViewModel();

                        _ListItem.SpaceId = _ResultItem.SpaceId;
                        _ListItem.Title = _ResultItem.Title;
                        _ListItem.Description = _ResultItem.Description;
                        _ListItem.SpaceArea = _ResultItem.Space_Area;
                        _ListItem.Capacity = _ResultItem.Capacity;

                        // 1 maps to Yes, and null or any other value maps to No.
                        if (_ResultItem.Wifi.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Wifi) == 1)
                            {
                                _ListItem.WiFi = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.WiFi = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.WiFi = IsYesNo.No;
                        }

                        // Same mapping for Parking.
                        if (_ResultItem.Parking.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Parking) == 1)
                            {
                                _ListItem.Parking = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.Parking = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.Parking = IsYesNo.No;
                        }

                        _ListItem.TimingFrom = _ResultItem.TimingFrom;
                        _ListItem.TimingTo = _ResultItem.TimingTo;

                        // Left unset when null. Otherwise formatted with the current culture.
                        if (_ResultItem.AvailableFrom.HasValue)
                        {
                            _ListItem.AvailableDate = Convert.ToDateTime(_ResultItem.AvailableFrom).ToShortDateString();
                        }

                        // Cast to long for every item, as in the other list methods.
                        _ListItem.CreatedDate = (long)_ResultItem.CreatedDate;

                        // Only a non-null average is copied.
                        if (_ResultItem.AvgRating.HasValue)
                        {
                            _ListItem.AverageRating = Convert.ToSingle(_ResultItem.AvgRating);
                        }

                        // An empty list by default, replaced by the deserialized list when rent
                        // XML exists.
                        List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.RentDetail))
                        {
                            _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultItem.RentDetail));
                            if (_RentDetail.Count() > 0)
                            {
                                foreach (var item in _RentDetail)
                                {
                                    // Only USD rents get a Money price.
                                    if (item.CurrencyId == (int)CurrenyCodes.USD)
                                    {
                                        item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                    }
                                }
                            }

                        }
                        _ListItem.RentDetail = _RentDetail;

                        // No rating is read from the row. Every item gets the same blank rating
                        // tied to the SPACE module, so UserRating is a non-null object for every
                        // item in this list.
                        _ListItem.UserRating = new RatingViewModel()
                        {
                            RatingId = 0,
                            Rating = 0,
                            RatingTitle = string.Empty,
                            Module = CMModules.SPACE,
                            RatingDescription = string.Empty,
                            ModuleId = 0,
                            CreatedDate = 0,
                            ModifiedDate = 0
                        };

                        // Location is built only when the row has a LocationId. Without one,
                        // ItemLocation keeps its default and the .Value calls on Latitude and
                        // Logitude are never reached. A row with a LocationId but null coordinates
                        // still throws.
                        if (_ResultItem.LocationId.HasValue)
                        {
                            _ListItem.ItemLocation = new UserLocationViewModel()
                            {
                                AddressID = Convert.ToInt64(_ResultItem.LocationId),
                                CountryID = Convert.ToInt32(_ResultItem.CountryId),
                                CountryName = _ResultItem.CountryName,
                                StateID = Convert.ToInt32(_ResultItem.StateId),
                                StateName = _ResultItem.StateName,
                                CityID = Convert.ToInt32(_ResultItem.CityId),
                                City = _ResultItem.City,
                                Street = _ResultItem.Street,
                                Zip = _ResultItem.Zip,
                                Latitude = _ResultItem.Latitude.Value,
                                Logitude = _ResultItem.Logitude.Value
                            };
                        }

                        // Contact details are built for every row, and null IDs convert to 0.
                        _ListItem.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(_ResultItem.EmailContactDetailId),
                            EmailAddress = _ResultItem.EmailAddress
                        };

                        _ListItem.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(_ResultItem.PhoneContactDetailId),
                            PhoneNumber = _ResultItem.PhoneNo
                        };

                        // Media defaults to an empty list.
                        List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.Media))
                        {
                            _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultItem.Media));
                        }
                        _ListItem.SpaceImageList = _MediaInfo;


                        // Publish is copied only when the column is non-null. A null column leaves
                        // the view model's default value.
                        if (_ResultItem.Publish != null)
                        {

                            _ListItem.Publish = Convert.ToBoolean(_ResultItem.Publish);
                        }


                        _Result.Add(_ListItem);
                    }
                }
                #endregion



                #region "Prepared result container instance and return"
                // The success code is set even when the page is empty.
                _Response.Result = (int)ResponseType.Success;

                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedSpaceViewModel>>();
                _Response.Result_value.SearchResult = _Result;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Read here, after the rows, because Entity Framework fills output parameters only
                // once the results have been consumed.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(_PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(_TotalRecords.Value);

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception discards the page and returns the generic fetch error.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Creates a space from the request. The rent list is serialized to UTF-16 XML, the
        /// available-date text is parsed, and the create procedure is called with the user ID and
        /// the client IP address. A positive SpaceId output becomes the result. Zero or less
        /// returns the procedure's error code and text. Exceptions, including an available date
        /// that cannot be parsed, return the fixed add-space error.
        /// </summary>
        public CommonServiceResponse<long> AddSpace(SpaceViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddSpace function called.");

            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // SpaceId carries the new record's ID back from the procedure. ErrorCode and
                // ErrorText explain a refusal.
                ObjectParameter _ResultFromSP = new ObjectParameter("SpaceId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Stays an empty string when no rent list is given, so the procedure receives
                // empty text instead of XML.
                string _XMLForRentDetail = string.Empty;
                if (_Request.RentDetail != null)
                {
                    // The rent list is sent as one XML string, the same list shape that the read
                    // methods deserialize from RentDetail.
                    _XMLForRentDetail = GenericSerializer.XMLSerializeObjectUTF16<List<SpaceRentViewModel>>(_Request.RentDetail);
                }

                // A null or empty date string sends null to the procedure. A non-empty one is
                // parsed with the current culture, and text that does not parse throws
                // FormatException, which the catch reports.
                DateTime? _AvailableDate = null;
                if (!string.IsNullOrEmpty(_Request.AvailableDate))
                {
                    _AvailableDate = Convert.ToDateTime(_Request.AvailableDate);
                }

                //Execute Stored Procedure
                _dbContext.USP_CreateSpace(UserId
                                            , _Request.Title
                                            , _Request.Description
                                            , _Request.SpaceArea
                                            , _Request.Capacity
                                            , Convert.ToBoolean(_Request.WiFi)
                                            , Convert.ToBoolean(_Request.Parking)
                                            , _Request.TimingFrom
                                            , _Request.TimingTo
                                            , _Request.EmailAddressId
                                            , _Request.PhoneNumberId
                                            , _Request.LocationId
                                            , _AvailableDate
                                            , _XMLForRentDetail
                                            , IPAddress
                                            , _ResultFromSP
                                            , _ErrorCode
                                            , _ErrorText);
                #endregion

                // A positive SpaceId is the new record's ID and becomes the result. For example,
                // 57 gives Success with Result_value 57.
                if (Convert.ToInt64(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = Convert.ToInt64(_ResultFromSP.Value);
                }
                else
                {
                    // The procedure declined to create the space, so its own code and text are
                    // returned.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including date parsing failures, are reported with the fixed
                // add-space text.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in adding space."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Updates an existing space's details with the same rent serialization and date parsing as
        /// AddSpace. Two things differ: the call also carries the SpaceId, and no IP address is
        /// sent. The Result output must be above zero for success. Otherwise the procedure's error
        /// code and text are returned.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSpace(SpaceViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateSpace function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // The update procedure names this output Result rather than an ID. It is typed
                // long.
                ObjectParameter _ResultFromSP = new ObjectParameter("Result", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));


                // Empty text when no rent list is given, as in AddSpace.
                string _XMLForRentDetail = string.Empty;
                if (_Request.RentDetail != null)
                {
                    _XMLForRentDetail = GenericSerializer.XMLSerializeObjectUTF16<List<SpaceRentViewModel>>(_Request.RentDetail);
                }

                // Null when the date text is missing. A non-empty value that does not parse throws
                // and fails the update through the catch.
                DateTime? _AvailableDate = null;
                if (!string.IsNullOrEmpty(_Request.AvailableDate))
                {
                    _AvailableDate = Convert.ToDateTime(_Request.AvailableDate);
                }

                //Execute Stored Procedure
                _dbContext.USP_UpdateSpaceDetails(UserId
                                                    , _Request.SpaceId
                                                    , _Request.Title
                                                    , _Request.Description
                                                    , _Request.SpaceArea
                                                    , _Request.Capacity
                                                    , Convert.ToBoolean(_Request.WiFi)
                                                    , Convert.ToBoolean(_Request.Parking)
                                                    , _Request.TimingFrom
                                                    , _Request.TimingTo
                                                    , _Request.EmailAddressId
                                                    , _Request.PhoneNumberId
                                                    , _Request.LocationId
                                                    , _AvailableDate
                                                    , _XMLForRentDetail
                                                    , _ResultFromSP
                                                    , _ErrorCode
                                                    , _ErrorText);

                #endregion

                // Any value above zero counts as success and yields true. Zero or below yields the
                // procedure's error.
                if (Convert.ToInt64(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported with the fixed update text instead of the procedure's
                // error fields.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in updating space detail."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Deletes the space named by the request's module ID for the given user. In this call the
        /// module ID comes before the user ID, unlike the other procedure calls in this class, so
        /// keep that order if the call is changed. A Result output above zero gives true. Otherwise
        /// the procedure's error code and text are returned.
        /// </summary>
        public CommonServiceResponse<bool> DeleteSpace(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteSpace function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // Typed int, unlike the long outputs of the other write methods, and read back
                // with Convert.ToInt32 to match.
                ObjectParameter _ResultFromSP = new ObjectParameter("Result", typeof(int));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                //Execute Stored Procedure
                _dbContext.USP_DeleteSpaceDetail(_Request.ModuleId
                                                , UserId
                                                , _ResultFromSP
                                                , _ErrorCode
                                                , _ErrorText);

                #endregion

                // Success only when the procedure reports a positive result.
                if (Convert.ToInt32(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions get the fixed delete text.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in deleting space."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Sets the space's published state. Only the value PublishIsTrue.True publishes, and any
        /// other number, for example 0 or 2, unpublishes. The procedure's return value, converted
        /// to int, must be above zero for success. The procedure provides no error code or text, so
        /// both failure paths use ERROR_FETCHING_DATA with the same message.
        /// </summary>
        public CommonServiceResponse<bool> MakeSpacePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: MakeSpacePublishUnPublish function called.");

            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                // Maps the request's integer flag onto the bool the procedure takes. Every value
                // other than PublishIsTrue.True ends as false.
                bool _Publish = false;
                if (_Request.Publish == (int)PublishIsTrue.True)
                {
                    _Publish = true;
                }
                else
                {
                    _Publish = false;
                }

                //Execute Stored Procedure
                int _ResultFromSP = Convert.ToInt32(_dbContext.USP_UpdateSpacePublishInfo(UserId, _Request.ModuleId, _Publish));

                // A value of zero or below counts as failure, even though no exception was raised.
                if (_ResultFromSP > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    // Gives the same code and text as the catch below, so the two failure paths
                    // look identical to the caller.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                        ErrorText = "Error in updating space publish detail."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in updating space publish detail."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Pages through the user's favorite spaces with the same field mapping as
        /// GetFindSpaceList. The one difference is that the favorite ID comes from a column spelled
        /// FavoriteId. Page size and total count come from output parameters read after all rows.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetFavouriteSpaceList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetFavouriteSpaceList function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            try
            {

                #region "Execute Stored Procedure and save search result to result array"
                // Filled by the procedure and read only after the loop.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetUserFavouriteSpaceList(UserId
                                                                , _Request.PageIndex
                                                                , _PageSize
                                                                , _TotalRecords);

                //Put search result into array
                List<AdvancedSpaceViewModel> _Result = new List<AdvancedSpaceViewModel>();
                // A null result gives a successful, empty page.
                if (_ResultSP != null)
                {
                    // One pass only, because stored procedure results can be enumerated once.
                    foreach (var _ResultItem in _ResultSP)
                    {
                        AdvancedSpaceViewModel _ListItem = new AdvancedSpaceViewModel();

                        _ListItem.SpaceId = _ResultItem.SpaceId;
                        _ListItem.Title = _ResultItem.Title;
                        _ListItem.Description = _ResultItem.Description;
                        _ListItem.SpaceArea = _ResultItem.Space_Area;
                        _ListItem.Capacity = _ResultItem.Capacity;

                        // 1 gives Yes, and null or anything else gives No.
                        if (_ResultItem.Wifi.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Wifi) == 1)
                            {
                                _ListItem.WiFi = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.WiFi = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.WiFi = IsYesNo.No;
                        }

                        // Same rule for Parking.
                        if (_ResultItem.Parking.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Parking) == 1)
                            {
                                _ListItem.Parking = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.Parking = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.Parking = IsYesNo.No;
                        }

                        _ListItem.TimingFrom = _ResultItem.TimingFrom;
                        _ListItem.TimingTo = _ResultItem.TimingTo;

                        // Formatted with the current culture when present.
                        if (_ResultItem.AvailableFrom.HasValue)
                        {
                            _ListItem.AvailableDate = Convert.ToDateTime(_ResultItem.AvailableFrom).ToShortDateString();
                        }

                        _ListItem.CreatedDate = (long)_ResultItem.CreatedDate;

                        // The average is set only when a rating exists.
                        if (_ResultItem.AvgRating.HasValue)
                        {
                            _ListItem.AverageRating = Convert.ToSingle(_ResultItem.AvgRating);
                        }

                        // An empty list unless the row has rent XML.
                        List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.RentDetail))
                        {
                            _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultItem.RentDetail));
                            if (_RentDetail.Count() > 0)
                            {
                                foreach (var item in _RentDetail)
                                {
                                    // Only USD rents get a Money price.
                                    if (item.CurrencyId == (int)CurrenyCodes.USD)
                                    {
                                        item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                    }
                                }
                            }

                        }
                        _ListItem.RentDetail = _RentDetail;

                        // Only the first rating is kept. An empty rating list throws and fails the
                        // page.
                        if (_ResultItem.UserRating != null)
                        {
                            _ListItem.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_ResultItem.UserRating))[0];
                        }

                        // Null coordinates throw on .Value and fail the page. Null IDs become 0.
                        _ListItem.ItemLocation = new UserLocationViewModel()
                        {
                            AddressID = Convert.ToInt64(_ResultItem.LocationId),
                            CountryID = Convert.ToInt32(_ResultItem.CountryId),
                            CountryName = _ResultItem.CountryName,
                            StateID = Convert.ToInt32(_ResultItem.StateId),
                            StateName = _ResultItem.StateName,
                            CityID = Convert.ToInt32(_ResultItem.CityId),
                            City = _ResultItem.City,
                            Street = _ResultItem.Street,
                            Zip = _ResultItem.Zip,
                            Latitude = _ResultItem.Latitude.Value,
                            Logitude = _ResultItem.Logitude.Value
                        };

                        _ListItem.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(_ResultItem.EmailContactDetailId),
                            EmailAddress = _ResultItem.EmailAddress
                        };

                        _ListItem.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(_ResultItem.PhoneContactDetailId),
                            PhoneNumber = _ResultItem.PhoneNo
                        };

                        List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.Media))
                        {
                            _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultItem.Media));
                        }
                        _ListItem.SpaceImageList = _MediaInfo;

                        // This procedure's column is spelled FavoriteId, where the other rows use
                        // FavouriteId. A null value converts to 0.
                        _ListItem.FavoriteId = Convert.ToInt64(_ResultItem.FavoriteId);
                        _ListItem.UserId = Convert.ToInt64(_ResultItem.UserId);
                        _ListItem.OwnerName = _ResultItem.OwnerName;

                        // Only the first scheduled meeting is kept.
                        if (!string.IsNullOrEmpty(_ResultItem.MeetingScheduled))
                        {
                            _ListItem.MeetingScheduled = GenericSerializer.XMLDeserializer<List<SpaceScheduleMeetingViewModel>>(Convert.ToString(_ResultItem.MeetingScheduled))[0];
                        }

                        _Result.Add(_ListItem);
                    }
                }
                #endregion



                #region "Prepared result container instance and return"
                // The page succeeds even when the user has no favorites.
                _Response.Result = 1;

                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedSpaceViewModel>>();
                _Response.Result_value.SearchResult = _Result;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Read after the loop so the procedure's output values have been filled in.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(_PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(_TotalRecords.Value);

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception discards the page and returns the generic fetch error.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Creates a meeting request for a space through the schedule procedure and returns the new
        /// meeting ID. The procedure also creates a notification record, whose ID is handed back
        /// through the out parameter, and the SpaceTitle from the request is passed along with the
        /// date, time, contact IDs, company and notes. A positive meeting ID means success.
        /// Otherwise the procedure's error code and text are returned and NotificationId stays 0.
        /// </summary>
        public CommonServiceResponse<long> ScheduleMeetingForSpace(CreateSpaceScheduleMeetingViewModel _Request, long UserId, out long NotificationId)
        {
            logger.Info("Data Access Layer: ScheduleMeetingForSpace function called.");
            // An out parameter must be assigned on every path, including the catch. It is set to 0
            // up front and replaced only on success.
            NotificationId = 0;

            CommonServiceResponse<long> _Response = new CommonServiceResponse<long>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                // Two ID outputs come back from one call: the meeting ID and the notification ID.
                ObjectParameter _ResultFromSP = new ObjectParameter("ScheduleMeetingId", typeof(long));
                ObjectParameter _ResultNotificationIdFromSP = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                //Execute Stored Procedure
                _dbContext.USP_CreateScheduleMeetingDetail(UserId
                                        , _Request.ScheduleDate
                                        , _Request.ScheduleTime
                                        , _Request.EmailContactId
                                        , _Request.PhoneContactId
                                        , _Request.CompanyName
                                        , _Request.Notes
                                        , _Request.SpaceId
                                        , _Request.SpaceTitle
                                        , _ResultFromSP
                                        , _ResultNotificationIdFromSP
                                        , _ErrorCode
                                        , _ErrorText);
                #endregion

                // Success depends only on the meeting ID. The notification ID is copied out
                // unchecked.
                if (Convert.ToInt64(_ResultFromSP.Value) > 0)
                {
                    _Response.Result = (int)ResponseType.Success;
                    // Set only on this success branch, so on failure or exception the caller sees
                    // the 0 assigned at the start.
                    NotificationId = Convert.ToInt64(_ResultNotificationIdFromSP.Value);
                    _Response.Result_value = Convert.ToInt64(_ResultFromSP.Value);
                }
                else
                {
                    // The procedure declined the meeting, so its own code and text are returned.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(_ErrorCode.Value),
                        ErrorText = Convert.ToString(_ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions return the fixed schedule-meeting text, and NotificationId keeps its
                // initial 0.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in schedule meeting."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Returns the suggested booking slots for a space as int timestamps, one per procedure
        /// row, in the order the procedure returns them. An empty row set gives a successful empty
        /// list. Failed is returned only for a null result or an exception.
        /// </summary>
        public CommonServiceResponse<List<int>> GetSuggestedDateTimeForMeeting(ScheduleMeetingRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSuggestedDateTimeForMeeting function called.");

            CommonServiceResponse<List<int>> _Response = new CommonServiceResponse<List<int>>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetSuggestedDateTimeToMeet(UserId
                                                                            , _Request.SpaceId
                                                                            );

                //Put search result into array
                if (_ResultSP != null)
                {
                    // Built fresh for each call and handed over as the result once every row has
                    // been converted.
                    List<int> _Result = new List<int>();
                    foreach (var _ResultItem in _ResultSP)
                    {
                        // Convert.ToInt32 throws OverflowException for a value outside the int
                        // range, so a single timestamp that does not fit fails the whole call
                        // through the catch.
                        _Result.Add(Convert.ToInt32(_ResultItem.SuggestedBookingSlotsTimeStamp));
                    }
                    // Result_value ends up holding the list built above.
                    _Response.Result = 1;
                    _Response.Result_value = new List<int>();
                    _Response.Result_value = _Result;
                }
                else
                {
                    // Reached only when the procedure call itself yields null. An empty row set
                    // takes the branch above and returns an empty list.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                        ErrorText = "Error in getting suggested date and time."
                    };
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The same code and text as the null branch, so the caller cannot tell which one
                // happened.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in getting suggested date and time."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Returns the open booking times for the date given in the request as int timestamps, one
        /// per row of the availability procedure. The user ID and space ID are passed along with
        /// the selected date. An empty list is a successful answer. Failed comes only from a null
        /// result or an exception.
        /// </summary>
        public CommonServiceResponse<List<int>> GetAvailableTimeForSelectedDate(ScheduleMeetingRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSuggestedDateTimeForMeeting function called.");

            CommonServiceResponse<List<int>> _Response = new CommonServiceResponse<List<int>>();
            try
            {
                #region "Execute Stored Procedure and save search result to result array"
                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetAailableTimeForSelectedDate(UserId, _Request.SpaceId, _Request.SelectedDate);

                //Put search result into array
                if (_ResultSP != null)
                {
                    // Collects the timestamps in row order before they are attached to the
                    // response.
                    List<int> _Result = new List<int>();
                    foreach (var _ResultItem in _ResultSP)
                    {
                        // A timestamp outside the int range makes Convert.ToInt32 throw, which
                        // fails the whole call.
                        _Result.Add(Convert.ToInt32(_ResultItem.BookingTimeStamp));
                    }
                    // Result_value is replaced by the filled list.
                    _Response.Result = 1;
                    _Response.Result_value = new List<int>();
                    _Response.Result_value = _Result;
                }
                else
                {
                    // Reached only when the procedure result is null. An empty result still
                    // succeeds with an empty list.
                    _Response.Result = (int)ResponseType.Failed;
                    _Response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                        ErrorText = "Error in getting available time for the selected date."
                    };
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions report the same fixed text as the null branch.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in getting available time for the selected date."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Gives the same deleted and published checks and the same field mapping as
        /// GetLastVisitSpaceDetail. The difference is that the row comes from a procedure given
        /// both the request's ModuleId and its SubModuleId. A missing row leaves the response as
        /// constructed. A deleted or unpublished space gives SP_NOT_AVAILABLE. Any exception gives
        /// ERROR_FETCHING_DATA.
        /// </summary>
        public CommonServiceResponse<AdvancedSpaceViewModel> GetSpaceDetailNotificationWithMeetingId(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSpaceDetailNotificationWithMeetingId function called.");

            CommonServiceResponse<AdvancedSpaceViewModel> _Response = new CommonServiceResponse<AdvancedSpaceViewModel>();
            try
            {
                //Get Space detail from database
                var _ResultSP = (_dbContext.USP_GetSpaceDetail_Notification_WithMeetingId(UserId, _Request.ModuleId, _Request.SubModuleId)).FirstOrDefault();
                // Only the first row is used. No row means the method returns the response
                // unchanged.
                if (_ResultSP != null)
                {
                    // Filled and attached only after both availability checks pass.
                    AdvancedSpaceViewModel _Result = new AdvancedSpaceViewModel();

                    //If space deleted
                    if (Convert.ToBoolean(_ResultSP.IsDeleted))
                    {
                        // A null IsDeleted converts to false, so only an explicit true blocks the
                        // space here.
                        _Response.Result = (int)ResponseType.Failed;
                        _Response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = PrivoRoExceptions.SP_NOT_AVAILABLE,
                            ErrorText = "Space not available."
                        };
                        return _Response;
                    }

                    //If space not published
                    if (!Convert.ToBoolean(_ResultSP.Publish))
                    {
                        // A null Publish converts to false, so the space is treated as unpublished
                        // and reported as not available.
                        _Response.Result = (int)ResponseType.Failed;
                        _Response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = PrivoRoExceptions.SP_NOT_AVAILABLE,
                            ErrorText = "Space not available."
                        };
                        return _Response;
                    }

                    _Result.SpaceId = _ResultSP.SpaceId;
                    _Result.Title = _ResultSP.Title;
                    _Result.Description = _ResultSP.Description;
                    _Result.SpaceArea = _ResultSP.Space_Area;
                    _Result.Capacity = _ResultSP.Capacity;

                    // 1 gives Yes, and null or any other value gives No.
                    if (_ResultSP.Wifi.HasValue)
                    {
                        if (Convert.ToInt32(_ResultSP.Wifi) == 1)
                        {
                            _Result.WiFi = IsYesNo.Yes;
                        }
                        else
                        {
                            _Result.WiFi = IsYesNo.No;
                        }
                    }
                    else
                    {
                        _Result.WiFi = IsYesNo.No;
                    }
                    // Parking uses the same 1-or-No rule.
                    if (_ResultSP.Parking.HasValue)
                    {
                        if (Convert.ToInt32(_ResultSP.Parking) == 1)
                        {
                            _Result.Parking = IsYesNo.Yes;
                        }
                        else
                        {
                            _Result.Parking = IsYesNo.No;
                        }
                    }
                    else
                    {
                        _Result.Parking = IsYesNo.No;
                    }
                    _Result.TimingFrom = _ResultSP.TimingFrom;
                    _Result.TimingTo = _ResultSP.TimingTo;
                    // Formatted with the current culture when present, and otherwise left unset.
                    if (_ResultSP.AvailableFrom.HasValue)
                    {
                        _Result.AvailableDate = Convert.ToDateTime(_ResultSP.AvailableFrom).ToShortDateString();
                    }
                    // Assigned without a cast, as in the other single-space read.
                    _Result.CreatedDate = _ResultSP.CreatedDate;
                    if (_ResultSP.AvgRating.HasValue)
                    {
                        _Result.AverageRating = Convert.ToSingle(_ResultSP.AvgRating);
                    }

                    // Empty by default, so a space without rent XML carries an empty list.
                    List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                    if (!string.IsNullOrEmpty(_ResultSP.RentDetail))
                    {
                        _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultSP.RentDetail));
                        if (_RentDetail.Count() > 0)
                        {
                            foreach (var item in _RentDetail)
                            {
                                // Only USD entries are priced. For example, a Rent of 25 in USD
                                // becomes Money(25.0, USD).
                                if (item.CurrencyId == (int)CurrenyCodes.USD)
                                {
                                    item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                }
                            }
                        }
                    }
                    _Result.RentDetail = _RentDetail;

                    // The first rating in the list is used. An empty list throws and fails the
                    // call.
                    if (_ResultSP.UserRating != null)
                    {
                        _Result.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_ResultSP.UserRating))[0];
                    }

                    // Null coordinates throw on .Value and turn the call into a fetch error. Null
                    // IDs become 0.
                    _Result.ItemLocation = new UserLocationViewModel()
                    {
                        AddressID = Convert.ToInt64(_ResultSP.LocationId),
                        CountryID = Convert.ToInt32(_ResultSP.CountryId),
                        CountryName = _ResultSP.CountryName,
                        StateID = Convert.ToInt32(_ResultSP.StateId),
                        StateName = _ResultSP.StateName,
                        CityID = Convert.ToInt32(_ResultSP.CityId),
                        City = _ResultSP.City,
                        Street = _ResultSP.Street,
                        Zip = _ResultSP.Zip,
                        Latitude = _ResultSP.Latitude.Value,
                        Logitude = _ResultSP.Logitude.Value
                    };

                    // Email and phone objects are built even when the contact IDs are null, which
                    // then convert to 0.
                    _Result.ItemEmailDetail = new UserEmailIdViewModel
                    {
                        EmailAddressID = Convert.ToInt64(_ResultSP.EmailContactDetailId),
                        EmailAddress = _ResultSP.EmailAddress
                    };

                    _Result.ItemPhoneDetail = new UserPhoneViewModel
                    {
                        PhoneID = Convert.ToInt64(_ResultSP.PhoneContactDetailId),
                        PhoneNumber = _ResultSP.PhoneNo
                    };

                    // Empty media XML gives an empty image list.
                    List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                    if (!string.IsNullOrEmpty(_ResultSP.Media))
                    {
                        _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultSP.Media));
                    }
                    _Result.SpaceImageList = _MediaInfo;

                    // Null favourite and owner IDs convert to 0.
                    _Result.FavoriteId = Convert.ToInt64(_ResultSP.FavouriteId);
                    _Result.UserId = Convert.ToInt64(_ResultSP.UserId);
                    _Result.OwnerName = _ResultSP.OwnerName;

                    // Only the first meeting entry is kept. An empty list throws on [0].
                    if (!string.IsNullOrEmpty(_ResultSP.MeetingScheduled))
                    {
                        _Result.MeetingScheduled = GenericSerializer.XMLDeserializer<List<SpaceScheduleMeetingViewModel>>(Convert.ToString(_ResultSP.MeetingScheduled))[0];
                    }


                    // Result 1 and the filled view model are set together at the end, so a partial
                    // mapping is never returned as a success.
                    _Response.Result = 1;
                    _Response.Result_value = _Result;
                }
            }
            catch (Exception ex)
            {
                // Any exception gives the fixed fetch error, and the details are kept only in the
                // log.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        /// <summary>
        /// Follows GetUserSpaceList step for step but reads its rows from a different procedure.
        /// The mapping is the same: a placeholder rating for every item, a location only when
        /// LocationId exists, and a Publish flag copied when present. FavoriteId, UserId, OwnerName
        /// and MeetingScheduled are not set. Page size and total count come back through output
        /// parameters read after the rows.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> GetUserSpaceList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserSpaceList_RedeemBeat function called.");

            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedSpaceViewModel>>>();
            try
            {

                #region "Execute Stored Procedure and save search result to result array"
                // Output parameters filled by the procedure and read after the row loop.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Execute Stored Procedure
                var _ResultSP = _dbContext.USP_GetSpaceListForRedeemBeat(UserId
                                                                , _Request.PageIndex
                                                                , _PageSize
                                                                , _TotalRecords);

                //Put search result into array
                List<AdvancedSpaceViewModel> _Result = new List<AdvancedSpaceViewModel>();
                // A null result still gives a successful, empty page.
                if (_ResultSP != null)
                {
                    // Read once, since stored procedure results cannot be enumerated twice.
                    foreach (var _ResultItem in _ResultSP)
                    {
                        AdvancedSpaceViewModel _ListItem = new AdvancedSpaceViewModel();

                        _ListItem.SpaceId = _ResultItem.SpaceId;
                        _ListItem.Title = _ResultItem.Title;
                        _ListItem.Description = _ResultItem.Description;
                        _ListItem.SpaceArea = _ResultItem.Space_Area;
                        _ListItem.Capacity = _ResultItem.Capacity;

                        // 1 gives Yes, and null or anything else gives No.
                        if (_ResultItem.Wifi.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Wifi) == 1)
                            {
                                _ListItem.WiFi = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.WiFi = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.WiFi = IsYesNo.No;
                        }

                        // Same rule for Parking.
                        if (_ResultItem.Parking.HasValue)
                        {
                            if (Convert.ToInt32(_ResultItem.Parking) == 1)
                            {
                                _ListItem.Parking = IsYesNo.Yes;
                            }
                            else
                            {
                                _ListItem.Parking = IsYesNo.No;
                            }
                        }
                        else
                        {
                            _ListItem.Parking = IsYesNo.No;
                        }

                        _ListItem.TimingFrom = _ResultItem.TimingFrom;
                        _ListItem.TimingTo = _ResultItem.TimingTo;

                        // Current-culture short date, or unset when null.
                        if (_ResultItem.AvailableFrom.HasValue)
                        {
                            _ListItem.AvailableDate = Convert.ToDateTime(_ResultItem.AvailableFrom).ToShortDateString();
                        }

                        // Cast to long for every item.
                        _ListItem.CreatedDate = (long)_ResultItem.CreatedDate;

                        // The average is copied only when present.
                        if (_ResultItem.AvgRating.HasValue)
                        {
                            _ListItem.AverageRating = Convert.ToSingle(_ResultItem.AvgRating);
                        }

                        // An empty list unless the row carries rent XML.
                        List<SpaceRentViewModel> _RentDetail = new List<SpaceRentViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.RentDetail))
                        {
                            _RentDetail = GenericSerializer.XMLDeserializer<List<SpaceRentViewModel>>(Convert.ToString(_ResultItem.RentDetail));
                            if (_RentDetail.Count() > 0)
                            {
                                foreach (var item in _RentDetail)
                                {
                                    // Only USD rents get a Money price.
                                    if (item.CurrencyId == (int)CurrenyCodes.USD)
                                    {
                                        item.Price = new Money((Convert.ToDouble(item.Rent)), CurrenyCodes.USD);
                                    }
                                }
                            }

                        }
                        _ListItem.RentDetail = _RentDetail;

                        // No rating is read from the row. Each item gets a blank SPACE-module
                        // rating with zero IDs and empty text.
                        _ListItem.UserRating = new RatingViewModel()
                        {
                            RatingId = 0,
                            Rating = 0,
                            RatingTitle = string.Empty,
                            Module = CMModules.SPACE,
                            RatingDescription = string.Empty,
                            ModuleId = 0,
                            CreatedDate = 0,
                            ModifiedDate = 0
                        };

                        // Built only when LocationId has a value. Without one, ItemLocation keeps
                        // its default and the coordinate .Value calls are skipped.
                        if (_ResultItem.LocationId.HasValue)
                        {
                            _ListItem.ItemLocation = new UserLocationViewModel()
                            {
                                AddressID = Convert.ToInt64(_ResultItem.LocationId),
                                CountryID = Convert.ToInt32(_ResultItem.CountryId),
                                CountryName = _ResultItem.CountryName,
                                StateID = Convert.ToInt32(_ResultItem.StateId),
                                StateName = _ResultItem.StateName,
                                CityID = Convert.ToInt32(_ResultItem.CityId),
                                City = _ResultItem.City,
                                Street = _ResultItem.Street,
                                Zip = _ResultItem.Zip,
                                Latitude = _ResultItem.Latitude.Value,
                                Logitude = _ResultItem.Logitude.Value
                            };
                        }

                        // Contact objects are created for every row, and null IDs become 0.
                        _ListItem.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(_ResultItem.EmailContactDetailId),
                            EmailAddress = _ResultItem.EmailAddress
                        };

                        _ListItem.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(_ResultItem.PhoneContactDetailId),
                            PhoneNumber = _ResultItem.PhoneNo
                        };

                        // Items without media XML get an empty image list.
                        List<MediaViewModel> _MediaInfo = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(_ResultItem.Media))
                        {
                            _MediaInfo = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_ResultItem.Media));
                        }
                        _ListItem.SpaceImageList = _MediaInfo;


                        // Copied only when the column is non-null.
                        if (_ResultItem.Publish != null)
                        {
                            _ListItem.Publish = Convert.ToBoolean(_ResultItem.Publish);
                        }

                        _Result.Add(_ListItem);
                    }
                }
                #endregion



                #region "Prepared result container instance and return"
                // Success even when the page is empty.
                _Response.Result = (int)ResponseType.Success;

                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedSpaceViewModel>>();
                _Response.Result_value.SearchResult = _Result;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Read after the rows, when Entity Framework has filled in the output parameters.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(_PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(_TotalRecords.Value);

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception discards the page and returns the generic fetch error.
                logger.Error(ex);
                _Response.Result = (int)ResponseType.Failed;
                _Response.Error_value = new CommonCustomError()
                {
                    ErrorCode = PrivoRoExceptions.ERROR_FETCHING_DATA,
                    ErrorText = "Error in fetching data."
                };
            }
            return _Response;
        }

        #endregion
    }
}
