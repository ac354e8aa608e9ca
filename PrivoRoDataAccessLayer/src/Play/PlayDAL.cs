/*
 * Reads and writes performance (play) records through stored procedures on one Entity Framework
 * context, and wraps each outcome in a CommonServiceResponse whose Result is 1 on success and 0 on
 * failure, with an Error_value in the failure case. The read methods run a procedure, walk its
 * rows and copy each row field by field into an AdvancedPerformanceViewModel, turning XML text
 * columns for rating, media and additional info into lists. The write methods pass request fields
 * plus output parameters, count a positive returned ID or result as success, and otherwise pass on
 * the error code and text the procedure wrote. Each method wraps its database work in a catch-all
 * that logs the exception and returns a fixed error code 101 with a message.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using PrivoRo.Models.Common;
using System.Collections.Generic;
using PrivoRo.Models.Play;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Media;
using PrivoRo.Models.User;
using PrivoRo.Utilities;

namespace PrivoRo.DataAccessLayer.Play
{
    public class PlayDAL
    {
        /// <summary>
        /// One logger is shared by every instance through the static field. Each method logs an
        /// Info entry on entry, before its try block, and logs the caught exception object at Error
        /// level when the database work fails.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Every method of an instance runs its procedure on this one context, which the
        /// constructor creates. Calls on one PlayDAL therefore share its connection and tracking
        /// state. Entity Framework contexts do not support concurrent use, so one instance should
        /// not serve parallel calls.
        /// </summary>
        private DataModel.PrivoRoEntities _dbContext;
        /// <summary>
        /// Building a PlayDAL builds a fresh PrivoRoEntities context. That context comes from its
        /// default constructor, so connection settings are whatever that generated context resolves
        /// by default. Nothing in this class replaces the context after construction.
        /// </summary>
        public PlayDAL()
        {
            this._dbContext = new DataModel.PrivoRoEntities();
        }

        #region Find community play detail for redirect

        /// <summary>
        /// Loads one play for a given viewer through USP_GetLastVisitPlay and maps its first row.
        /// It returns Result 1 with the mapped model, Result 0 with error 112 when no usable row
        /// comes back, or Result 0 with error 101 when any step throws. PlayId and UserId are
        /// passed to the procedure in the order UserId, PlayId.
        /// </summary>
        public CommonServiceResponse<AdvancedPerformanceViewModel> GetLastVisitPerformance(long PlayId, long UserId)
        {
            logger.Info("Data Access Layer: GetLastVisitPerformance function called.");
            CommonServiceResponse<AdvancedPerformanceViewModel> returnValue = new CommonServiceResponse<AdvancedPerformanceViewModel>();

            try
            {
                // FirstOrDefault takes only the first row the procedure returns and ignores any
                // others. An empty result set gives null here rather than throwing, and the check
                // below turns that null into the "Data not found" response.
                DataModel.USP_GetLastVisitPlay_Result _item = _dbContext.USP_GetLastVisitPlay(UserId, PlayId).FirstOrDefault();

                // A row only counts as found when its PlayId converts to a number above zero.
                // Convert.ToInt64 turns a null PlayId into 0, so a row with no play id takes the
                // not-found branch with error 112, the same as no row at all.
                if (_item != null && Convert.ToInt64(_item.PlayId) > 0)
                {
                    AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                    //Play Info                            
                    objPerformance.PlayId = _item.PlayId;
                    objPerformance.ModuleType = _item.ModuleType;
                    objPerformance.ModuleId = _item.ModuleId;
                    objPerformance.ModuleName = _item.ModuleName;
                    objPerformance.UserId = _item.UserId;
                    objPerformance.OwnerName = _item.OwnerName;
                    objPerformance.Title = _item.Title;
                    objPerformance.Description = _item.PlayDescription;
                    // Convert.ToInt32 turns a null column into 0, so a play with no stored start
                    // date, end date or start time reaches the caller as 0 rather than as null.
                    // FreeEvent is read the same way, giving 1 for a true flag and 0 for false or
                    // null.
                    objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                    objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                    objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                    objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                    // The four rate fields are copied only when the column holds a value. When a
                    // rate column is null the view model keeps whatever that property held on
                    // construction, instead of receiving the 0 that Convert.ToSingle(null) would
                    // give.
                    if (_item.AdultRateLowest != null)
                    {
                        objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                    }
                    if (_item.AdultRateHighest != null)
                    {
                        objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                    }
                    if (_item.ChildRateLowrest != null)
                    {
                        objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                    }
                    if (_item.ChildRateHighest != null)
                    {
                        objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                    }
                    // The email and phone ids are copied here as they come from the row, null
                    // included. The nested detail objects built further down convert the same ids
                    // with Convert.ToInt64, so a null id shows up there as 0.
                    objPerformance.EmailAddressId = _item.EmailContactDetailId;
                    objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                    // LocationId is flattened to a plain number, with a null column becoming 0.
                    // The full ItemLocation object below is only built when the column is not
                    // null, so a caller can test either value to see whether the play has an
                    // address.
                    objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                    objPerformance.BookingLink = _item.BookingLink;
                    // A null average rating converts to 0. For example, a play that nobody has
                    // rated yet reaches the caller with AverageRating 0 rather than with an empty
                    // value.
                    objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);
                    // The viewer's own rating comes as an XML list; only its first element is used.
                    if (_item.UserRating != null)
                    {
                        // The XML must hold at least one RatingViewModel. A list that deserializes
                        // with no elements makes the [0] index throw, and the catch block then
                        // reports the whole lookup as error 101 instead of returning the play.
                        objPerformance.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_item.UserRating))[0];
                    }

                    // The location object is only created when the row has a LocationId. Inside
                    // it, Latitude.Value and Logitude.Value require both coordinate columns to
                    // hold values. If either is null, .Value throws, and the catch turns the call
                    // into error 101.
                    if (_item.LocationId != null)
                    {
                        //Play Location
                        objPerformance.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(_item.LocationId),
                            CountryID = Convert.ToInt32(_item.CountryId),
                            CountryName = _item.CountryName,
                            StateID = Convert.ToInt32(_item.StateId),
                            StateName = _item.StateName,
                            CityID = Convert.ToInt32(_item.CityId),
                            City = _item.City,
                            Street = _item.Street,
                            Zip = _item.Zip,
                            Latitude = _item.Latitude.Value,
                            Logitude = _item.Logitude.Value
                        };
                    }

                    //Event Email Id Detail
                    objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                    {
                        EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                        EmailAddress = _item.EmailAddress
                    };

                    //Event Phone Detail
                    objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                    {
                        PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                        PhoneNumber = _item.PhoneNo
                    };

                    // Media arrives as an XML string. It is only deserialized when it is neither
                    // null nor empty, so a play without media leaves ImageList untouched rather
                    // than failing on empty input. Any text that is present must be well-formed
                    // XML for the serializer, or the call ends in error 101.
                    if (!string.IsNullOrEmpty(_item.Media))
                    {
                        objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                    }


                    // The same empty-string guard as the media column applies here. AdditionalInfo
                    // stays unset when the column is blank, and text that is present is parsed as
                    // an XML list of AdditionalInfoViewModel.
                    if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                    {
                        //Event Additional Information
                        objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                    }

                    // InterestId and InterestType are copied as the procedure returns them.
                    // Because the procedure receives UserId, these presumably describe the calling
                    // viewer. AddUserInterest and RemoveUserInterest write the rows these columns
                    // report.
                    objPerformance.InterestId = _item.InterestId;
                    objPerformance.InterestType = _item.InterestType;

                    // Success returns straight from inside the try. The empty model assigned first
                    // is replaced at once by the mapped objPerformance, so the caller always
                    // receives the mapped instance.
                    returnValue.Result = 1;
                    returnValue.Result_value = new AdvancedPerformanceViewModel();
                    returnValue.Result_value = objPerformance;
                    return returnValue;
                }
                else
                {
                    // This branch covers both an empty result and a row whose PlayId converts to
                    // zero or less. It returns error code 112 with "Data not found.", which keeps
                    // a missing play distinct from the 101 code used for exceptions.
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the procedure call, a conversion, the XML deserialization or
                // the coordinate .Value reads ends here. The exception is logged, and the caller
                // gets only code 101 with a generic message, never the exception itself.
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            // Both branches of the try return early, so this line is only reached after the catch
            // block has filled in the 101 error.
            return returnValue;
        }

        #endregion //Find community play detail for redirect

        #region Find Performance

        /// <summary>
        /// Get Find Performance List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetFindPerformanceList(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            // Searches plays through USP_GetFindPerformanceList using the viewer, an optional
            // PlayId, a module-type filter, a date range and the filter's coordinates. It returns
            // every mapped row together with the procedure's TotalRecords output as LatestCount.
            logger.Info("Data Access Layer: GetUserPerformanceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecords", typeof(int));
                // The module-type list defaults to "0,1" and is passed to the procedure next to
                // the numeric ModuleType. A filter value of 4 replaces both values, as shown
                // below; every other value passes through unchanged, along with "0,1".
                string moduleTypeString = "0,1";

                // A ModuleType of 4 is rewritten before the call. For example, a filter with
                // ModuleType 4 reaches the procedure as ModuleType 0 with the list "1", while a
                // filter with ModuleType 2 reaches it as 2 with "0,1". The assignment changes the
                // caller's own request object, so the caller reads ModuleType 0 afterwards.
                if (_Request.Filter.ModuleType == 4)
                {
                    _Request.Filter.ModuleType = 0;
                    moduleTypeString = "1";
                }

                // Filter.Location must be set, because its Latitude and Longitude are read while
                // the arguments are built. A request with a null Filter or a null Location throws
                // a NullReferenceException here, and the catch returns error 101 without calling
                // the database.
                var lstPerformance = _dbContext.USP_GetFindPerformanceList(UserId, _Request.Filter.PlayId,
                    _Request.Filter.ModuleType, moduleTypeString, _Request.Filter.StartDate, _Request.Filter.EndDate, _Request.Filter.Location.Latitude, _Request.Filter.Location.Longitude, TotalRecord);
                // Results are collected into a new list that starts empty. When the procedure
                // returns no rows, the response is still a success, with an empty SearchResult and
                // whatever total the procedure reported.
                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    // The procedure's rows are read as the loop advances. In Entity Framework,
                    // output parameters such as TotalRecord are only filled in once the result
                    // reader has been fully consumed. The loop must therefore finish before
                    // TotalRecord.Value is read.
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        // Only rates the procedure returns are copied, exactly as in
                        // GetLastVisitPerformance. A play that stores only adult prices leaves
                        // both child-rate properties at their initial values.
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        // Average rating is flattened to a float, with null becoming 0. Every list
                        // method in this class converts this column the same way, so callers see 0
                        // both for unrated plays and for plays rated exactly zero.
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);
                        // The viewer's own rating, as in GetLastVisitPerformance.
                        if (_item.UserRating != null)
                        {
                            // Indexing [0] needs the rating XML to hold at least one element. One
                            // row with an empty list stops the whole search with error 101, not
                            // just that row.
                            objPerformance.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_item.UserRating))[0];
                        }

                        // The ItemLocation object is built only for rows that have a LocationId.
                        // Rows without one keep a null ItemLocation while LocationId reads 0. A
                        // row that has a location id but a null coordinate throws on .Value and
                        // fails the entire list.
                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        // Each row is mapped into its own new view model before it is added, so no
                        // model object is shared between entries. The list keeps the order in
                        // which the procedure returned the rows.
                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                // A success response holds a fresh paging container with the mapped rows. No page
                // index or size is passed to the procedure here, so any limiting of rows is done
                // inside the procedure.
                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                // TotalRecord is read only now, after the loop has drained the result.
                // Convert.ToInt32 turns an output value that was never set into 0, so a procedure
                // that leaves TotalRecords unset reports LatestCount 0 even when rows came back.
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);

            }
            catch (Exception ex)
            {
                // A failure partway through the loop discards the rows already mapped.
                // Result_value is never assigned in this path, so the caller gets only the 101
                // error and no partial list.
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }



        #endregion //Find Performance

        #region Add User Interest within performance

        public CommonServiceResponse<long> AddUserInterest(PerformanceInterestViewModel _Request, long UserId, out long NotificationId)
        {
            // C# requires an out parameter to be assigned on every path. Setting it to 0 first
            // means that a failed insert, a procedure that reports an error and a thrown exception
            // all return NotificationId 0 to the caller.
            NotificationId = 0;
            // Records the caller's interest in a play by calling
            // USP_AddPerformanceIntoInterestList with action 1. It returns the new record's ID,
            // and through the out parameter the id of the notification the procedure created.
            logger.Info("Data Access Layer: AddUserInterest function called.");
            CommonServiceResponse<long> returnValue = new CommonServiceResponse<long>();
            try
            {
                //1. Output parameter ID
                ObjectParameter ID = new ObjectParameter("ID", typeof(long));

                //2. Output parameter NotificationId
                ObjectParameter outNotificationId = new ObjectParameter("NotificationId", typeof(long));

                //3.Output parameter Error Code
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));

                //4.Output parameter Error Text
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The literal 1 is the action argument of the shared interest procedure.
                // RemoveUserInterest calls the same procedure with 2, so this argument alone
                // decides whether the call adds or removes an interest. InterestType and IPAddress
                // come straight from the request.
                _dbContext.USP_AddPerformanceIntoInterestList(UserId, 1, _Request.PlayId, _Request.InterestType, _Request.IPAddress, ID, outNotificationId, ErrorCode, ErrorText);

                // Success is decided by the returned ID alone. For example, an ID of 57 returns
                // Result 1 with value 57 and copies the notification id, while an ID of 0 or a
                // null output, which Convert turns into 0, takes the error branch.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = Convert.ToInt64(ID.Value);
                    // The notification id is copied only on success. On this path a null output
                    // parameter converts to 0, so a caller sees 0 both when the procedure created
                    // no notification and when the call failed.
                    NotificationId = Convert.ToInt64(outNotificationId.Value);
                }
                else
                {
                    returnValue.Result = 0;
                    // On failure the procedure's own ErrorCode and ErrorText are passed to the
                    // caller, so the codes here are whatever the procedure defines. They are not
                    // the fixed 101 code used in the catch.
                    returnValue.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                // An exception while calling or converting uses code 101 with an interest-specific
                // message, which the caller cannot tell apart by code from other 101 failures in
                // this class.
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding your interest into performance." };
            }

            return returnValue;
        }
        #endregion //Add User Interest within performance

        #region Remove User Interest within performance

        public CommonServiceResponse<Boolean> RemoveUserInterest(PerformanceInterestViewModel _Request, long UserId)
        {
            // Removes the caller's interest in a play through the same procedure as
            // AddUserInterest, called with action 2. It returns true only when the procedure
            // reports a positive ID.
            logger.Info("Data Access Layer: RemoveUserInterest function called.");
            CommonServiceResponse<Boolean> returnValue = new CommonServiceResponse<bool>();
            try
            {
                //1. Output parameter ID
                ObjectParameter ID = new ObjectParameter("ID", typeof(long));

                //2. Output parameter NotificationId
                ObjectParameter outNotificationId = new ObjectParameter("NotificationId", typeof(long));

                //3.Output parameter Error Code
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));

                //4.Output parameter Error Text
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Action 2 tells the shared procedure to remove. Apart from that one argument,
                // this call is the same as the one in AddUserInterest, so any change to the
                // procedure's parameter list has to be made in both places.
                _dbContext.USP_AddPerformanceIntoInterestList(UserId, 2, _Request.PlayId, _Request.InterestType, _Request.IPAddress, ID, outNotificationId, ErrorCode, ErrorText);

                // A positive ID counts as a successful removal. An ID of zero or less, for example
                // when there is nothing to remove, gives Result 0 with the procedure's error code
                // and text.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = true;
                }
                else
                {
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in removing your interest from performance." };
            }

            return returnValue;
        }
        #endregion //Remove User Interest within performance

        #region Line up list

        /// <summary>
        /// Get Line up List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetLineUpList(PlayRequestViewModel _Request, long UserId)
        {
            // Lists the plays that make up a line-up for an artist through
            // USP_GetLineUpPerformanceList, filtered by ArtistId and PlayId. Rows are mapped the
            // same way as in GetFindPerformanceList, including the viewer's rating.
            logger.Info("Data Access Layer: GetUserPerformanceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                // This method takes the request model directly rather than a paging wrapper.
                // ArtistId and PlayId are read from it with no checks, and a null _Request throws
                // NullReferenceException here, which the catch reports as error 101.
                var lstPerformance = _dbContext.USP_GetLineUpPerformanceList(UserId, _Request.ArtistId, _Request.PlayId, TotalRecord);
                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        // The viewer's rating is mapped here as in the find list. The procedure's
                        // rating XML must hold at least one element for [0] to succeed.
                        if (_item.UserRating != null)
                        {
                            objPerformance.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_item.UserRating))[0];
                        }

                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                // LatestCount comes from the TotalRecords output, read after the rows have been
                // consumed. It may differ from SearchResult.Count, because the procedure sets the
                // two separately.
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }

        #endregion //Line up list



        /// <summary>
        /// Get Other User Performance detail
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<ListPerformanceDetailViewModel> GetListPerformanceDetail(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            // Loads the plays of the given user through USP_GetUserPlayList together with a
            // teacher profile id. The results go into a ListPerformanceDetailViewModel, which
            // holds the paged list and the profile id side by side.
            logger.Info("Data Access Layer: GetListPerformanceDetail function called.");
            CommonServiceResponse<ListPerformanceDetailViewModel> returnValue = new CommonServiceResponse<ListPerformanceDetailViewModel>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecord", typeof(int));

                //7. TeacherProfileId
                ObjectParameter TeacherProfileId = new ObjectParameter("TeacherProfileId", typeof(long));

                // Unlike GetUserPerformanceList, the result is not copied to a list first. The
                // foreach below reads it directly, and it must finish before the output parameters
                // are read.
                var lstPerformance = _dbContext.USP_GetUserPlayList(UserId, _Request.Filter.PlayId, TotalRecord, TeacherProfileId);

                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                // The outer result object is created before the rows are mapped, so that
                // PerformanceList and TeacherProfileId can be set on it afterwards. If the loop
                // throws, this empty object is left in Result_value even though Result is set to
                // 0.
                returnValue.Result_value = new ListPerformanceDetailViewModel();
                if (lstPerformance != null)
                {
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        // This mapping reads no UserRating column, so UserRating keeps its initial
                        // value for every row. The per-play counts set further down take its
                        // place.
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }
                        // Publish converts a null flag to false. GoingCount, MayBeCount and
                        // NotGoingCount convert null to 0, so a play that nobody has answered
                        // shows zeros in all three counts.
                        objPerformance.Publish = Convert.ToBoolean(_item.Publish);
                        objPerformance.GoingCount = Convert.ToInt32(_item.GoingCount);
                        objPerformance.MayBeCount = Convert.ToInt32(_item.MayBeCount);
                        objPerformance.NotGoingCount = Convert.ToInt32(_item.NotGoingCount);

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                // The paging container and its list are built fresh, and the mapped list then
                // replaces the empty one. LatestCount takes the procedure's TotalRecord output,
                // which is now readable because the rows were fully consumed.
                returnValue.Result_value.PerformanceList = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.PerformanceList.SearchResult = new List<AdvancedPerformanceViewModel>();
                returnValue.Result_value.PerformanceList.SearchResult = lstPerformanceSearchResult;
                returnValue.Result_value.PerformanceList.LatestCount = Convert.ToInt32(TotalRecord.Value);

                // The profile id is copied only when the output holds a value. Otherwise
                // TeacherProfileId keeps its initial value on ListPerformanceDetailViewModel
                // instead of being forced to 0.
                if (TeacherProfileId.Value != null)
                {
                    returnValue.Result_value.TeacherProfileId = Convert.ToInt64(TeacherProfileId.Value);
                }


            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }

        #region My performance related Functions

        /// <summary>
        /// Get User Performance
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            // Returns the user's plays from the same USP_GetUserPlayList procedure as
            // GetListPerformanceDetail. Here the teacher profile id is stamped onto each row
            // instead of being returned once beside the list.
            logger.Info("Data Access Layer: GetUserPerformanceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecord", typeof(int));

                //7. TeacherProfileId
                ObjectParameter TeacherProfileId = new ObjectParameter("TeacherProfileId", typeof(long));

                // ToList drains the result at once. That closes the reader, so the TotalRecord and
                // TeacherProfileId outputs can be read before the loop below, which needs the
                // profile id for every row.
                var lstPerformance = _dbContext.USP_GetUserPlayList(UserId, _Request.Filter.PlayId, TotalRecord, TeacherProfileId).ToList();

                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    // The profile id defaults to 0 rather than null, so rows receive 0 when the
                    // procedure leaves the output unset. For example, an output of 12 gives each
                    // mapped row TeacherProfileId 12.
                    long? teacherProfileId = 0;

                    if (TeacherProfileId.Value != null)
                    {
                        teacherProfileId = Convert.ToInt64(TeacherProfileId.Value);
                    }


                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        // Every row receives the same profile id, because the procedure returns
                        // one value for the whole call rather than one per play.
                        objPerformance.TeacherProfileId = teacherProfileId;
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }
                        objPerformance.Publish = Convert.ToBoolean(_item.Publish);
                        objPerformance.GoingCount = Convert.ToInt32(_item.GoingCount);
                        objPerformance.MayBeCount = Convert.ToInt32(_item.MayBeCount);
                        objPerformance.NotGoingCount = Convert.ToInt32(_item.NotGoingCount);

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                // The total is read after the list has already been drained. This method could
                // read it any time after ToList, but it uses the same spot as the other list
                // methods.
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }

        /// <summary>
        /// Add performance
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<long> AddPerformance(PerformanceViewModel _Request, long UserId)
        {
            // Creates a play from a PerformanceViewModel through USP_CreatePlay. On success it
            // returns the new PlayId as Result_value; otherwise it returns the procedure's error
            // code and text, or 101 if an exception occurs.
            logger.Info("Data Access Layer: AddPerformance function called.");
            CommonServiceResponse<long> returnValue = new CommonServiceResponse<long>();

            try
            {
                //1. Output parameter ID
                ObjectParameter ID = new ObjectParameter("PlayId", typeof(long));
                //2.Output parameter Error Code
                ObjectParameter Result = new ObjectParameter("ErrorCode", typeof(int));

                //3.Output parameter Error Text
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Additional info is passed as a string. A null list leaves it as string.Empty,
                // which the procedure receives instead of XML.
                string additionalInfo = string.Empty;

                if (_Request.AdditionalInfo != null)
                {
                    // A non-null list is serialized to UTF-16 XML. This is the inverse of the
                    // XMLDeserializer call the read methods apply to the AdditionalInfo column, so
                    // both sides must agree on the element types.
                    additionalInfo = GenericSerializer.XMLSerializeObjectUTF16<List<AdditionalInfoViewModel>>(_Request.AdditionalInfo);
                }

                Boolean isFreeEvent = false;

                // FreeEvent is an integer in the request, but the procedure takes a boolean. Only
                // exactly 1 counts as free. For example, 1 becomes true, while 0, 2 or -1 all
                // become false.
                if (_Request.FreeEvent == 1)
                {
                    isFreeEvent = true;
                }
                else
                {
                    isFreeEvent = false;
                }


                // Argument order must match the generated USP_CreatePlay signature. The owner is
                // UserId, and the email, phone and location ids refer to existing records that are
                // passed by id, not created here.
                _dbContext.USP_CreatePlay(UserId, _Request.ModuleType, _Request.ModuleId, _Request.Title,
                    _Request.Description, _Request.DateRangeStart, _Request.DateRangeEnd, _Request.StartTime
                    , isFreeEvent, _Request.AdultRateLowest, _Request.AdultRateHighest, _Request.ChildRateLowest, _Request.ChildRateHighest, _Request.EmailAddressId,
                     _Request.PhoneNumberId, _Request.LocationId, _Request.BookingLink, additionalInfo, _Request.IPAddress, ID, Result, ErrorText);


                // A positive PlayId means the insert succeeded, and that id is returned to the
                // caller. A zero or null id means the procedure declined the insert, and its error
                // outputs are returned instead.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = Convert.ToInt64(ID.Value);
                }
                else
                {
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(Result.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding performance detail." };
            }

            return returnValue;
        }

        /// <summary>
        /// Update Performance
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<Boolean> UpdatePerformance(PerformanceViewModel _Request, long UserId)
        {
            // Updates an existing play through USP_UpdatePlay with the same field set as
            // AddPerformance plus the PlayId to change. It returns true only when the procedure's
            // Result output is positive.
            logger.Info("Data Access Layer: UpdatePerformance function called.");
            CommonServiceResponse<Boolean> returnValue = new CommonServiceResponse<Boolean>();

            try
            {
                //1. Output parameter Result
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                //2.Output parameter Error Code
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));

                //3.Output parameter Error Text
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                string additionalInfo = string.Empty;

                // Additional info is prepared exactly as in AddPerformance, as UTF-16 XML or an
                // empty string. Sending an empty string on update passes that empty value to the
                // procedure, and what the procedure does with it is decided there.
                if (_Request.AdditionalInfo != null)
                {
                    additionalInfo = GenericSerializer.XMLSerializeObjectUTF16<List<AdditionalInfoViewModel>>(_Request.AdditionalInfo);
                }

                Boolean isFreeEvent = false;

                // The same integer-to-flag rule as in AddPerformance applies: only a FreeEvent of
                // 1 marks the play free on update.
                if (_Request.FreeEvent == 1)
                {
                    isFreeEvent = true;
                }
                else
                {
                    isFreeEvent = false;
                }

                // PlayId goes right after UserId here. That is the only difference in argument
                // order from the USP_CreatePlay call, and it identifies the row to change.
                _dbContext.USP_UpdatePlay(UserId, _Request.PlayId, _Request.ModuleType, _Request.ModuleId, _Request.Title,
                    _Request.Description, _Request.DateRangeStart, _Request.DateRangeEnd, _Request.StartTime
                    , isFreeEvent, _Request.AdultRateLowest, _Request.AdultRateHighest, _Request.ChildRateLowest, _Request.ChildRateHighest, _Request.EmailAddressId,
                      _Request.PhoneNumberId, _Request.LocationId, _Request.BookingLink, additionalInfo, _Request.IPAddress, Result, ErrorCode, ErrorText);

                // Any positive Result value is treated as success. Zero or null returns the
                // procedure's own ErrorCode and ErrorText with Result 0.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = true;
                }
                else
                {
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating performance detail." };
            }

            return returnValue;
        }

        /// <summary>
        /// Delete performance
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<Boolean> DeletePerformance(ModuleIdRequestModel _Request, long UserId)
        {
            // Deletes a play through USP_DeletePlayDetail. The request's ModuleId is passed as the
            // first argument, ahead of UserId, so callers put the play's id in ModuleId.
            logger.Info("Data Access Layer: DeletePerformance function called.");
            CommonServiceResponse<Boolean> returnValue = new CommonServiceResponse<Boolean>();

            try
            {
                //1. Output parameter Result
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));

                //2.Output parameter Error Code
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));

                //3.Output parameter Error Text
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                _dbContext.USP_DeletePlayDetail(_Request.ModuleId, UserId, Result, ErrorCode, ErrorText);

                // A positive Result means the delete happened. Zero, for example when the
                // procedure deletes nothing, returns the procedure's error outputs with Result 0.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = true;
                }
                else
                {
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting performance." };
            }

            return returnValue;
        }

        /// <summary>
        /// Make Performance Publish/Unpublish
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<Boolean> MakePerformancePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            // Sets a play's publish flag through USP_UpdatePlayPublishInfo. This is the one writer
            // in the class that reads a return value instead of output parameters.
            logger.Info("Data Access Layer: MakePerformancePublishUnPublish function called.");
            CommonServiceResponse<Boolean> returnValue = new CommonServiceResponse<Boolean>();
            try
            {
                Boolean publish = false;
                // Only a Publish value of exactly 1 publishes. For example, 1 sets true, while 0
                // or any other number sets false and so unpublishes the play.
                if (_Request.Publish == 1)
                {
                    publish = true;
                }
                else
                {
                    publish = false;
                }
                // The procedure's return value is converted to an int. Any positive number counts
                // as success, and zero or less counts as failure.
                int result = Convert.ToInt32(_dbContext.USP_UpdatePlayPublishInfo(UserId, _Request.ModuleId, publish));

                if (result > 0)
                {
                    returnValue.Result = 1;
                    returnValue.Result_value = true;
                }
                else
                {
                    // A non-positive result and a thrown exception both produce code 101 with the
                    // same text. A caller cannot tell from the response whether the database
                    // refused the change or the call failed.
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating performance publish detail." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating performance publish detail." };
            }

            return returnValue;
        }

        /// <summary>
        /// Get My Performance List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetMyPerformanceList(PlayRequestViewModel _Request, long UserId)
        {
            // Lists the caller's own plays through USP_GetMyPerformanceList, filtered by PlayId
            // and ModuleType. Rows are mapped with the viewer's rating, the same way as in the
            // find list.
            logger.Info("Data Access Layer: GetMyPerformanceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                // ModuleType is passed through unchanged here. The 4-to-0 rewrite in
                // GetFindPerformanceList does not apply to this method.
                var lstPerformance = _dbContext.USP_GetMyPerformanceList(UserId, _Request.PlayId, _Request.ModuleType, TotalRecord);
                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        // The rating column is parsed only when it is not null. When it is present
                        // it must hold at least one element, because of the [0] index.
                        if (_item.UserRating != null)
                        {
                            objPerformance.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_item.UserRating))[0];
                        }


                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                // LatestCount comes from the TotalRecords output, read after the foreach has
                // consumed every row. Reading it earlier would give 0 through Convert.
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }

        /// <summary>
        /// Search My Performance List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetSerachMyPerformanceList(PlayRequestViewModel _Request, long UserId)
        {
            // Searches the caller's own plays with free text through
            // USP_GetSearchMyPerformanceList. Apart from the added SearchText argument, the call
            // and the row mapping match GetMyPerformanceList.
            logger.Info("Data Access Layer: GetSerachMyPerformanceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                // SearchText is passed to the procedure without change, so any trimming or
                // matching rule is applied inside the procedure. A null or empty text is sent as
                // it is.
                var lstPerformance = _dbContext.USP_GetSearchMyPerformanceList(UserId, _Request.PlayId, _Request.SearchText, _Request.ModuleType, TotalRecord);
                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        if (_item.UserRating != null)
                        {
                            // As in the other lists, one rating XML with no elements causes the
                            // whole search to fail with error 101.
                            objPerformance.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(_item.UserRating))[0];
                        }


                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }
        #endregion //My performance related Functions

        #region Redeem Beat
        /// <summary>
        /// Get The UserPerformanceList For RedeemBeat
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> GetUserPerformanceList_RedeemBeat(CommonPagingFilterRequest<PlayRequestViewModel> _Request, long UserId)
        {
            // Lists a user's plays for the redeem flow through USP_GetUserPlayList_ForRedeemBeat,
            // filtered by ArtistId and PlayId. Its mapping matches GetListPerformanceDetail:
            // publish flag and counts, and no viewer rating.
            logger.Info("Data Access Layer: GetUserPerformanceList_RedeemBeat function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>> returnValue = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>>();

            try
            {
                //1.TotalRecords
                ObjectParameter TotalRecord = new ObjectParameter("TotalRecord", typeof(int));

                // Each of Filter.ArtistId and Filter.PlayId is read from the paging wrapper's
                // Filter, so a request with no Filter throws here and returns error 101.
                var lstPerformance = _dbContext.USP_GetUserPlayList_ForRedeemBeat(UserId, _Request.Filter.ArtistId, _Request.Filter.PlayId, TotalRecord);

                List<AdvancedPerformanceViewModel> lstPerformanceSearchResult = new List<AdvancedPerformanceViewModel>();
                if (lstPerformance != null)
                {
                    foreach (var _item in lstPerformance)
                    {
                        AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                        //Play Info                            
                        objPerformance.PlayId = _item.PlayId;
                        objPerformance.ModuleType = _item.ModuleType;
                        objPerformance.ModuleId = _item.ModuleId;
                        objPerformance.ModuleName = _item.ModuleName;
                        objPerformance.UserId = _item.UserId;
                        objPerformance.OwnerName = _item.OwnerName;
                        objPerformance.Title = _item.Title;
                        objPerformance.Description = _item.PlayDescription;
                        objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                        objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                        objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                        objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                        if (_item.AdultRateLowest != null)
                        {
                            objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                        }
                        if (_item.AdultRateHighest != null)
                        {
                            objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                        }
                        if (_item.ChildRateLowrest != null)
                        {
                            objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                        }
                        if (_item.ChildRateHighest != null)
                        {
                            objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                        }
                        objPerformance.EmailAddressId = _item.EmailContactDetailId;
                        objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                        objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                        objPerformance.BookingLink = _item.BookingLink;
                        objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);

                        if (_item.LocationId != null)
                        {
                            //Play Location
                            objPerformance.ItemLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(_item.LocationId),
                                CountryID = Convert.ToInt32(_item.CountryId),
                                CountryName = _item.CountryName,
                                StateID = Convert.ToInt32(_item.StateId),
                                StateName = _item.StateName,
                                CityID = Convert.ToInt32(_item.CityId),
                                City = _item.City,
                                Street = _item.Street,
                                Zip = _item.Zip,
                                Latitude = _item.Latitude.Value,
                                Logitude = _item.Logitude.Value
                            };
                        }

                        //Event Email Id Detail
                        objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                        {
                            EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                            EmailAddress = _item.EmailAddress
                        };

                        //Event Phone Detail
                        objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                        {
                            PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                            PhoneNumber = _item.PhoneNo
                        };

                        if (!string.IsNullOrEmpty(_item.Media))
                        {
                            objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                        }


                        if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                        {
                            //Event Additional Information
                            objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                        }
                        // Publish and the three counts are filled here as in
                        // GetListPerformanceDetail, with null values becoming false and 0. This
                        // method sets no teacher profile id on the rows.
                        objPerformance.Publish = Convert.ToBoolean(_item.Publish);
                        objPerformance.GoingCount = Convert.ToInt32(_item.GoingCount);
                        objPerformance.MayBeCount = Convert.ToInt32(_item.MayBeCount);
                        objPerformance.NotGoingCount = Convert.ToInt32(_item.NotGoingCount);

                        objPerformance.InterestId = _item.InterestId;
                        objPerformance.InterestType = _item.InterestType;

                        lstPerformanceSearchResult.Add(objPerformance);
                    }
                }

                returnValue.Result = 1;
                returnValue.Result_value = new CommonPagingResultContainer<List<AdvancedPerformanceViewModel>>();
                returnValue.Result_value.SearchResult = lstPerformanceSearchResult;
                // LatestCount takes the procedure's TotalRecord output, read after the foreach has
                // consumed every row.
                returnValue.Result_value.LatestCount = Convert.ToInt32(TotalRecord.Value);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            return returnValue;
        }
        #endregion //Redeem Beat

        #region Notification

        public CommonServiceResponse<AdvancedPerformanceViewModel> GetPerformanceDetailForNotification(long PlayId, long UserId)
        {
            // Loads one play for building a notification through USP_GetPlayDetailForNotfication.
            // It returns error 112 when no row comes back and 101 when any step throws.
            logger.Info("Data Access Layer: GetLastVisitPerformance function called.");
            CommonServiceResponse<AdvancedPerformanceViewModel> returnValue = new CommonServiceResponse<AdvancedPerformanceViewModel>();

            try
            {
                // Only the first row is used. An empty result gives null and so the not-found
                // response.
                DataModel.USP_GetPlayDetailForNotfication_Result _item = _dbContext.USP_GetPlayDetailForNotfication(UserId, PlayId).FirstOrDefault();

                // Any returned row is mapped here. Unlike GetLastVisitPerformance, this test does
                // not require PlayId to be positive, so a row whose PlayId is 0 still comes back
                // as a success.
                if (_item != null && !DBNull.Value.Equals(_item.PlayId))
                {
                    AdvancedPerformanceViewModel objPerformance = new AdvancedPerformanceViewModel();
                    //Play Info                            
                    objPerformance.PlayId = _item.PlayId;
                    objPerformance.ModuleType = _item.ModuleType;
                    objPerformance.ModuleId = _item.ModuleId;
                    objPerformance.ModuleName = _item.ModuleName;
                    objPerformance.UserId = _item.UserId;
                    objPerformance.OwnerName = _item.OwnerName;
                    objPerformance.Title = _item.Title;
                    objPerformance.Description = _item.PlayDescription;
                    objPerformance.DateRangeStart = Convert.ToInt32(_item.DateRangeStart);
                    objPerformance.DateRangeEnd = Convert.ToInt32(_item.DateRangeEnd);
                    objPerformance.StartTime = Convert.ToInt32(_item.StartTime);
                    objPerformance.FreeEvent = Convert.ToInt32(_item.IsFreeEvent);
                    if (_item.AdultRateLowest != null)
                    {
                        objPerformance.AdultRateLowest = Convert.ToSingle(_item.AdultRateLowest);
                    }
                    if (_item.AdultRateHighest != null)
                    {
                        objPerformance.AdultRateHighest = Convert.ToSingle(_item.AdultRateHighest);
                    }
                    if (_item.ChildRateLowrest != null)
                    {
                        objPerformance.ChildRateLowest = Convert.ToSingle(_item.ChildRateLowrest);
                    }
                    if (_item.ChildRateHighest != null)
                    {
                        objPerformance.ChildRateHighest = Convert.ToSingle(_item.ChildRateHighest);
                    }
                    objPerformance.EmailAddressId = _item.EmailContactDetailId;
                    objPerformance.PhoneNumberId = _item.PhoneContactDetailId;
                    objPerformance.LocationId = Convert.ToInt64(_item.LocationId);
                    objPerformance.BookingLink = _item.BookingLink;
                    objPerformance.AverageRating = Convert.ToSingle(_item.AvgRating);
                    // The going, maybe and not-going counts come straight from the row, with null
                    // becoming 0. GetLastVisitPerformance does not fill these counts.
                    objPerformance.GoingCount = Convert.ToInt32(_item.GoingCount);
                    objPerformance.MayBeCount = Convert.ToInt32(_item.MayBeCount);
                    objPerformance.NotGoingCount = Convert.ToInt32(_item.NotGoingCount);
                    // No rating column is read for notifications. Instead each result carries a
                    // placeholder rating with zero ids, zero dates, empty text and the ARTIST
                    // module, so UserRating is never null in this response.
                    objPerformance.UserRating = new RatingViewModel
                    {
                        RatingId = 0,
                        Rating = 0,
                        RatingTitle = string.Empty,
                        Module = PrivoRo.Models.Common.CMModules.ARTIST,
                        RatingDescription = string.Empty,
                        ModuleId = 0,
                        CreatedDate = 0,
                        ModifiedDate = 0
                    };

                    // The location block follows the same rule as the other readers. It is built
                    // only when LocationId is present and needs both coordinates, because .Value
                    // throws on a null coordinate.
                    if (_item.LocationId != null)
                    {
                        //Play Location
                        objPerformance.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(_item.LocationId),
                            CountryID = Convert.ToInt32(_item.CountryId),
                            CountryName = _item.CountryName,
                            StateID = Convert.ToInt32(_item.StateId),
                            StateName = _item.StateName,
                            CityID = Convert.ToInt32(_item.CityId),
                            City = _item.City,
                            Street = _item.Street,
                            Zip = _item.Zip,
                            Latitude = _item.Latitude.Value,
                            Logitude = _item.Logitude.Value
                        };
                    }

                    //Event Email Id Detail
                    objPerformance.ItemEmailDetail = new UserEmailIdViewModel()
                    {
                        EmailAddressID = Convert.ToInt64(_item.EmailContactDetailId),
                        EmailAddress = _item.EmailAddress
                    };

                    //Event Phone Detail
                    objPerformance.ItemPhoneDetail = new UserPhoneViewModel()
                    {
                        PhoneID = Convert.ToInt64(_item.PhoneContactDetailId),
                        PhoneNumber = _item.PhoneNo
                    };

                    if (!string.IsNullOrEmpty(_item.Media))
                    {
                        objPerformance.ImageList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(_item.Media));
                    }


                    if (!string.IsNullOrEmpty(_item.AdditionalInfo))
                    {
                        //Event Additional Information
                        objPerformance.AdditionalInfo = GenericSerializer.XMLDeserializer<List<AdditionalInfoViewModel>>(Convert.ToString(_item.AdditionalInfo));
                    }

                    objPerformance.InterestId = _item.InterestId;
                    objPerformance.InterestType = _item.InterestType;

                    // Success returns from inside the try with the mapped model. The empty model
                    // assigned first is replaced at once.
                    returnValue.Result = 1;
                    returnValue.Result_value = new AdvancedPerformanceViewModel();
                    returnValue.Result_value = objPerformance;
                    return returnValue;
                }
                else
                {
                    returnValue.Result = 0;
                    // This branch is reached only when the procedure returns no row, because the
                    // check above accepts every non-null row.
                    returnValue.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching data." };
            }

            // Reached only after the catch has filled in error 101, because both branches of the
            // try return early.
            return returnValue;
        }

        #endregion //Notification

    }
}
