/*
 * Reads building and room data through stored procedures on an Entity Framework context and maps
 * each result row into view models wrapped in a CommonServiceResponse. Every public method follows
 * the same path: log the call, run one procedure, copy scalar columns using Convert conversions,
 * turn XML string columns into nested lists with GenericSerializer, then set Result to 1 with the
 * model or Result to 0 with error code 101. Exceptions raised inside the try blocks are logged and
 * become that same error response, so callers check Result instead of catching. All three methods
 * share the one context created when the instance is constructed.
 */
using System;
using PrivoRo.Models;
using PrivoRo.Models.Common;
using PrivoRo.Models.Booking;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Media;
using NLog;
using PrivoRo.DataAccessLayer.DataModel;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Utilities;

namespace PrivoRo.DataAccessLayer.BandBox
{
    public class BuildingDAL
    {
        /// <summary>
        /// Created once per BuildingDAL and reused by every method call on that instance.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so one logger serves every instance of the class.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public BuildingDAL()
        {
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// Returns one RoomViewModel per row the procedure yields for the building, seen from the
        /// given user.
        /// </summary>
        public CommonServiceResponse<List<RoomViewModel>> BuildingRoomList(int BuildingId, long UserId)
        {
            logger.Info("Data Access Layer: BuildingRoomList function called.");
            CommonServiceResponse<List<RoomViewModel>> returnValue = new CommonServiceResponse<List<RoomViewModel>>();
            try
            {
                // The procedure takes UserId first and BuildingId second, the reverse of this
                // method's parameter order.
                var dbResult = _dbContext.USP_GetBuildingRoomList(UserId, BuildingId);
                // A non-null result with no rows still counts as success and yields Result 1 with
                // an empty list.
                if(dbResult != null )
                {
                    List<RoomViewModel> model = new List<RoomViewModel>();
                    foreach (var item in dbResult)
                    {
                        //This has to be a loop and if block is required to check blank xml of media list or not .

                        var RoomObj = new RoomViewModel();
                        RoomObj.RoomId = item.RoomId;
                        RoomObj.RoomTitle = item.title;
                        RoomObj.BuildingId = item.building_id;
                        // Convert.ToInt32 turns a null column into 0 rather than throwing, so a
                        // missing seat range, type or timing reads as 0.
                        RoomObj.SeatsRangeStart = Convert.ToInt32(item.seats_range_start);
                        RoomObj.SeatsRangeEnd = Convert.ToInt32(item.seats_range_end);
                        RoomObj.RoomType = Convert.ToInt32(item.room_type);
                        RoomObj.Dimension = item.dimension;
                        RoomObj.TimeStart = Convert.ToInt32(item.timing_start);
                        RoomObj.TimeEnd = Convert.ToInt32(item.timing_end);
                        RoomObj.MonthlyRent = (float)Convert.ToSingle(item.monthly_rent);
                        RoomObj.DateEntered = item.date_entered;
                        RoomObj.DateModified = item.date_modified;
                        RoomObj.JoinWaitingList = Convert.ToInt32(item.join_waiting);

                        // MediaList is always left non-null here, set to an empty list when the
                        // XML column is null or empty.
                        if (!string.IsNullOrEmpty(item.MediaList))
                        {
                            RoomObj.MediaList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(item.MediaList);
                        }
                        else
                        {
                            RoomObj.MediaList = new List<MediaViewModel>();
                        }

                        // BookingDetails and Amenities get no empty default, so they stay at
                        // whatever RoomViewModel itself initializes when their column is blank.
                        if (!string.IsNullOrEmpty(item.BookingDetails))
                        {
                            // If deserializing any row's XML throws, the catch below replaces the
                            // whole response with the error and the rows mapped so far are
                            // dropped.
                            RoomObj.BookingDetails = GenericSerializer.XMLDeserializer<List<BookingViewModel>>(item.BookingDetails);
                        }
                        if (!string.IsNullOrEmpty(item.RoomAmenities))
                        {
                            RoomObj.Amenities = GenericSerializer.XMLDeserializer<List<AmenityViewModel>>(item.RoomAmenities);
                        }
                        model.Add(RoomObj);
                    }
                    // Result 1 is the success flag callers test, and Result_value holds the mapped
                    // rows.
                    returnValue.Result = 1;
                    returnValue.Result_value = new List<RoomViewModel>();
                    returnValue.Result_value = model;
                }
                else
                {
                    //DB Operation Failed
                    returnValue.Result = 0;
                    // Same code and text as the exception path, so a caller cannot tell a null
                    // result from a thrown error.
                    returnValue.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the caller sees the generic error 101.
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a single BuildingViewModel from the first row the detail procedure returns for
        /// the id.
        /// </summary>
        public CommonServiceResponse<BuildingViewModel> BuildingDetail(int BuildingId)
        {
            logger.Info("Data Access Layer: BuildingDetail function called.");
            CommonServiceResponse<BuildingViewModel> returnValue = new CommonServiceResponse<BuildingViewModel>();
            try
            {
                // FirstOrDefault gives null when the procedure returns no rows, and any extra rows
                // are ignored.
                var dbResult = _dbContext.USP_GetBuildingDetail(BuildingId).FirstOrDefault();
                if (dbResult != null)
                {
                    // A row whose id is 0 or negative is treated as not found; for example a
                    // returned row with id 0 yields Result 0 and ErrorCode 101, the same as no row
                    // at all.
                    if (dbResult.id > 0)
                    {
                        BuildingViewModel model = new BuildingViewModel();
                        model.BuildingId = dbResult.id;
                        model.Title = dbResult.title;
                        model.Street = dbResult.street;
                        model.City = dbResult.city;
                        model.State = dbResult.state;
                        model.Country = dbResult.country;
                        model.Zip = dbResult.zip;
                        // Convert.ToDecimal maps a null coordinate to 0, so a building without
                        // stored coordinates gets Lat and Lng of 0.
                        model.Lat = Convert.ToDecimal(dbResult.lat);
                        model.Lng = Convert.ToDecimal(dbResult.lng);
                        // The launch date column is converted to an int, and a null value becomes
                        // 0.
                        model.LanuchDate = Convert.ToInt32(dbResult.launch_date);
                        model.LanuchDateReason = dbResult.launch_date_reason;
                        model.Summary = dbResult.summary;
                        model.FloorPlanPDF = dbResult.floor_plan;

                        // Each of the six XML list columns is deserialized only when non-empty,
                        // and none gets an empty default, unlike MediaList in BuildingRoomList.
                        if (!string.IsNullOrEmpty(dbResult.MediaList))
                        {
                            model.MediaList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(dbResult.MediaList);
                        }
                        if (!string.IsNullOrEmpty(dbResult.RoomTypeList))
                        {
                            model.RoomTypeList = GenericSerializer.XMLDeserializer<List<RoomTypeViewModel>>(dbResult.RoomTypeList);
                        }
                        if (!string.IsNullOrEmpty(dbResult.AmenitiesList))
                        {
                            model.AmenitiesList = GenericSerializer.XMLDeserializer<List<AmenityViewModel>>(dbResult.AmenitiesList);
                        }
                        if (!string.IsNullOrEmpty(dbResult.BuildingGuideList))
                        {
                            model.BuildingGuideList = GenericSerializer.XMLDeserializer<List<BuildingGuideViewModel>>(dbResult.BuildingGuideList);
                        }
                        if (!string.IsNullOrEmpty(dbResult.BuildingInfoList))
                        {
                            model.BuildingInfoList = GenericSerializer.XMLDeserializer<List<BuildingInfoViewModel>>(dbResult.BuildingInfoList);
                        }
                        if (!string.IsNullOrEmpty(dbResult.SupportTeamList))
                        {
                            model.SupportTeamList = GenericSerializer.XMLDeserializer<List<BuildingSupportTeamViewModel>>(dbResult.SupportTeamList);
                        }


                        // Success is reported only after every list column has deserialized
                        // without throwing.
                        returnValue.Result = 1;
                        returnValue.Result_value = new BuildingViewModel();
                        returnValue.Result_value = model;
                    }
                    else
                    {
                        //DB Operation Failed
                        returnValue.Result = 0;
                        returnValue.Error_value = new CommonCustomError
                        {
                            ErrorCode = 101,
                            ErrorText = "Error in fetching data."
                        };
                    }
                }
                else
                {
                    //DB Operation Failed
                    returnValue.Result = 0;
                    returnValue.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return returnValue;
        }

        /// <summary>
        /// Same row mapping as BuildingRoomList, but the rows come from a procedure that also
        /// filters by date range and room types.
        /// </summary>
        public CommonServiceResponse<List<RoomViewModel>> FilterRooms(RoomFilterRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: FilterRooms function called.");
            CommonServiceResponse<List<RoomViewModel>> returnValue = new CommonServiceResponse<List<RoomViewModel>>();
            try
            {
                // The room type ids are joined into one comma-separated string, so [1, 3] becomes
                // "1,3" and an empty list becomes "". A null RoomType or null request throws here
                // and ends in the error response.
                string RoomTypes = string.Join(",", _Request.RoomType.ToArray());
                // UserId again comes first, followed by building id, start date, end date and the
                // joined type string.
                var dbResult =  _dbContext.USP_GetRooms_Filter(UserId, _Request.BuildingId, _Request.StartDate, _Request.EndDate,RoomTypes);
                if (dbResult != null)
                {
                    List<RoomViewModel> model = new List<RoomViewModel>();
                    foreach (var item in dbResult)
                    {
                        //This has to be a loop and if block is required to check blank xml of media list or not .

                        var RoomObj = new RoomViewModel();
                        // RoomId goes through Convert.ToInt32 here, where BuildingRoomList assigns
                        // it directly, so a null id in this result becomes 0.
                        RoomObj.RoomId = Convert.ToInt32(item.RoomId);
                        RoomObj.RoomTitle = item.title;
                        RoomObj.BuildingId = item.building_id;
                        RoomObj.SeatsRangeStart = Convert.ToInt32(item.seats_range_start);
                        RoomObj.SeatsRangeEnd = Convert.ToInt32(item.seats_range_end);
                        RoomObj.RoomType = Convert.ToInt32(item.room_type);
                        RoomObj.Dimension = item.dimension;
                        RoomObj.TimeStart = Convert.ToInt32(item.timing_start);
                        RoomObj.TimeEnd = Convert.ToInt32(item.timing_end);
                        RoomObj.MonthlyRent = (float)Convert.ToSingle(item.monthly_rent);
                        RoomObj.JoinWaitingList = Convert.ToInt32(item.join_waiting);
                        RoomObj.DateEntered = item.date_entered;
                        RoomObj.DateModified = item.date_modified;

                        // No empty-list default for MediaList in this method, so rooms without
                        // media XML keep whatever RoomViewModel initializes.
                        if (!string.IsNullOrEmpty(item.MediaList))
                        {
                            RoomObj.MediaList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(item.MediaList);
                        }
                        if (!string.IsNullOrEmpty(item.BookingDetails))
                        {
                            RoomObj.BookingDetails = GenericSerializer.XMLDeserializer<List<BookingViewModel>>(item.BookingDetails);
                        }
                        if (!string.IsNullOrEmpty(item.RoomAmenities))
                        {
                            RoomObj.Amenities = GenericSerializer.XMLDeserializer<List<AmenityViewModel>>(item.RoomAmenities);
                        }

                        model.Add(RoomObj);
                    }
                    // As in BuildingRoomList, a filter that matches no rooms still returns Result
                    // 1 with an empty list.
                    returnValue.Result = 1;
                    returnValue.Result_value = new List<RoomViewModel>();
                    returnValue.Result_value = model;
                }
                else
                {
                    //DB Operation Failed
                    returnValue.Result = 0;
                    // A null result from the filter procedure is reported with the same error 101
                    // used for every failure in this class.
                    returnValue.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception ex)
            {
                // Covers conversion, deserialization and argument failures alike; the detail stays
                // only in the log.
                logger.Error(ex);
                returnValue.Result = 0;
                returnValue.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return returnValue;
        }
    }
}
