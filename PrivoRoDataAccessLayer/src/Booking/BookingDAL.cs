/*
 * Wraps stored procedures on one Entity Framework context for four booking tasks: booking a room,
 * joining a band box waiting list, listing a user's booked spaces and listing their invoices. Each
 * method builds output parameters where it needs them, calls the procedure and maps the returned
 * values or rows into a CommonServiceResponse. Result is 1 on success with the data in
 * Result_value, or 0 with a CommonCustomError. Any exception is logged and becomes a fixed error
 * 101, so callers never see the exception. The methods share only the context and do not depend on
 * being called in any order.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PrivoRo.DataAccessLayer.Booking
{
    public class BookingDAL
    {
        //Create instance of Class library
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created once in the constructor and shared by every method of the instance, so all calls
        /// made through one BookingDAL run on the same context.
        /// </summary>
        private PrivoRoEntities _dbContext;

        /// <summary>
        /// To initialize connection at the time of object instance creation
        /// </summary>
        public BookingDAL()
        {
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// To add new booking
        /// </summary>
        /// <param name="_Request">It holds BookingViewModel</param>
        /// <param name="UserId">It holds user id</param>
        /// <returns>It returns booking id</returns>
        public CommonServiceResponse<string> AddBooking(BookingViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: AddBooking function called.");
            CommonServiceResponse<string> Response = new CommonServiceResponse<string>();

            try
            {
                // The procedure reports through three output parameters: Result holds the new
                // booking id when positive, and ErrorCode and ErrorText describe a failure. Their
                // values are read only after the call returns.
                var success = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                var errorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var errorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));
                _dbContext.USP_BookRoom(UserId, _Request.BuildingId, _Request.RoomId, _Request.StartDate, _Request.EndDate, false, _Request.BookingNote, success, errorCode, errorText);
                // A positive Result means success: a Result of 57 gives Result 1 and Result_value
                // "57", the id turned into a string. Zero or less gives Result 0 with the
                // procedure's own error code and text.
                if (Convert.ToInt32(success.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = Convert.ToString(success.Value);
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
                return Response;
            }
            catch (Exception ex)
            {
                // Any exception, from the database call or from converting the output values, is
                // logged and replaced by the fixed error 101 with a generic text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in saving details."
                };
            }

            return Response;
        }

        /// <summary>
        /// To join waiting list
        /// </summary>
        /// <param name="_Request">It holds JoinBandBoxWaitingListRequestViewModel</param>
        /// <param name="UserId">It holds user id</param>
        /// <param name="UserEmail">It holds user email</param>
        /// <param name="UserFullName">It holds user full name</param>
        /// <param name="BandBoxTitle">It holds band box title</param>
        /// <returns>It returns waiting list id</returns>
        public CommonServiceResponse<int> JoinWaitingList(JoinBandBoxWaitingListRequestViewModel _Request, long UserId, out string UserEmail, out string UserFullName, out string BandBoxTitle)
        {
            logger.Info("Data Access Layer: JoinWaitingList function called.");
            CommonServiceResponse<int> Response = new CommonServiceResponse<int>();
            // Out parameters must be assigned on every path, including the catch below, so they
            // start as empty strings and are overwritten only on success.
            UserEmail = "";
            UserFullName = "";
            BandBoxTitle = "";
            try
            {
                var success = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                var errorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var errorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));
                var useremail = new System.Data.Entity.Core.Objects.ObjectParameter("UserEmail", typeof(string));
                var userfullname = new System.Data.Entity.Core.Objects.ObjectParameter("UserFullName", typeof(string));
                var bandboxtitle = new System.Data.Entity.Core.Objects.ObjectParameter("BandBoxTitle", typeof(string));

                // Besides the result and error outputs, the procedure returns the user's email,
                // full name and band box title, which leave through the out parameters.
                _dbContext.USP_Create_BandBoxWaitingList(UserId, 0, _Request.RoomId, _Request.Description, success, errorCode, errorText, useremail, userfullname, bandboxtitle);
                // A Result above 0 is the waiting list id: 12 gives Result 1, Result_value 12 and
                // fills the three strings. A non-positive Result leaves the strings empty and
                // copies ErrorCode and ErrorText.
                if (Convert.ToInt32(success.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt32(success.Value);
                    UserEmail = Convert.ToString(useremail.Value);
                    UserFullName = Convert.ToString(userfullname.Value);
                    BandBoxTitle = Convert.ToString(bandboxtitle.Value);
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(errorCode.Value),
                        ErrorText = Convert.ToString(errorText.Value)
                    };
                }
            }

            catch (Exception ex)
            {
                // An exception ends as error 101 with the out strings still empty.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in saving details."
                };
            }

            return Response;
        }

        /// <summary>
        /// To get my booking list
        /// </summary>
        /// <param name="BuildingId">It holds building id</param>
        /// <param name="UserId">It holds user id</param>
        /// <returns>It returns list of rooms</returns>
        public CommonServiceResponse<List<MyRoomViewModel>> MyBookingList(int BuildingId, long UserId)
        {
            logger.Info("Data Access Layer: MyBookingList function called.");
            CommonServiceResponse<List<MyRoomViewModel>> Response = new CommonServiceResponse<List<MyRoomViewModel>>();

            try
            {
                var data = _dbContext.USP_GetMySpaceList(UserId, BuildingId);
                // Only a null result is treated as a failure here. An empty result set passes this
                // check and yields Result 1 with an empty list.
                if (data != null)
                {
                    List<MyRoomViewModel> rooms = new List<MyRoomViewModel>();
                    foreach (var row in data)
                    {
                        MyRoomViewModel room = new MyRoomViewModel();
                        // Convert.ToInt32 turns a null column value into 0, so missing ids, times
                        // and dates arrive as 0 instead of throwing.
                        room.RoomId = Convert.ToInt32(row.RoomId);
                        room.RoomTitle = row.title;
                        room.BuildingId = Convert.ToInt32(row.building_id);
                        room.BuildingTitle = row.BuildingTitle;
                        room.SeatsRangeStart = Convert.ToInt32(row.seats_range_start);
                        room.SeatsRangeEnd = Convert.ToInt32(row.seats_range_end);
                        room.RoomType = Convert.ToInt32(row.room_type);
                        room.Dimension = row.dimension;
                        room.TimeStart = Convert.ToInt32(row.timing_start);
                        room.TimeEnd = Convert.ToInt32(row.timing_end);
                        room.MonthlyRent = Convert.ToSingle(row.monthly_rent);
                        room.DateEntered = Convert.ToInt32(row.date_entered);
                        room.DateModified = Convert.ToInt32(row.date_modified);
                        room.BookingId = Convert.ToInt32(row.BookingId);
                        // Every room gets the same fixed agreement link; it is not read from the
                        // row.
                        room.BookedAgreementLink = "http://space.example/Home/MembershipAgreement";
                        room.BookingDate = Convert.ToInt32(row.BookingDate);
                        room.BookedStartDate = Convert.ToInt32(row.BookedStartDate);
                        room.BookedEndDate = Convert.ToInt32(row.BookedEndDate);
                        room.BookingStatus = Convert.ToInt32(row.BookingStatus);
                        // Media and amenities arrive as XML text in single columns and are
                        // deserialized only when present. Otherwise the lists keep whatever the
                        // view model starts with.
                        if (!string.IsNullOrEmpty(row.MediaList))
                        {
                            room.MediaList = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(row.MediaList);
                        }
                        if (!string.IsNullOrEmpty(row.RoomAmenities))
                        {
                            room.Amenities = GenericSerializer.XMLDeserializer<List<AmenityViewModel>>(row.RoomAmenities);
                        }
                        rooms.Add(room);
                    }
                    Response.Result = 1;
                    Response.Result_value = new List<MyRoomViewModel>();
                    Response.Result_value = rooms;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching data."
                    };
                }
                return Response;
            }
            catch (Exception ex)
            {
                // A conversion or XML error in any one row discards the whole list and returns
                // error 101.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }

        /// <summary>
        /// To get band box payment invoice list
        /// </summary>
        /// <param name="_Request">It holds BandBoxInvoiceListRequestViewModel</param>
        /// <param name="UserId">It holds user id</param>
        /// <returns>It returns invoice list</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>> GetBandBoxInvoiceList(BandBoxInvoiceListRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandBoxInvoiceList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>> Response = new CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>>();

            try
            {
                // LatestCount is an output parameter that the procedure fills alongside the rows;
                // it becomes TotalRecords below.
                var latestCount = new System.Data.Entity.Core.Objects.ObjectParameter("LatestCount", typeof(int));
                var data = _dbContext.USP_GetUserBandBoxInvoiceList(UserId, _Request.InvoiceType, _Request.LatestInvoiceId, _Request.BandBoxId, latestCount);
                if (data != null)
                {
                    List<MySpaceInvoiceViewModel> invoices = new List<MySpaceInvoiceViewModel>();
                    // The rows are read to the end here before latestCount.Value is used below.
                    // With Entity Framework function imports, output parameter values are only
                    // available once the result reader has been fully consumed.
                    foreach (var row in data)
                    {
                        MySpaceInvoiceViewModel invoice = new MySpaceInvoiceViewModel();

                        invoice.InvoiceId = Convert.ToInt32(row.Id);
                        // The title joins room and building: "Room A" and "Tower 1" give "Room A -
                        // Tower 1".
                        invoice.Title = row.RoomTitle + " - " + row.BuildingTitle;
                        invoice.Currency = row.Currency;
                        invoice.Notes = row.Notes;
                        invoice.GrossAmount = (float)row.GrossAmount;
                        // Tax and NetAmount are read through .Value, so a null in either throws.
                        // The catch below then turns the whole request into error 101.
                        invoice.Tax = (float)row.Tax.Value;
                        invoice.NetAmount = (float)row.NetAmount.Value;
                        invoice.InvoiceDate = row.InvoiceDate;
                        invoice.InvoiceDueDate = (long)row.InvoiceDueDate;
                        invoice.StartDate = row.InvoicePeriodStart;
                        invoice.EndDate = row.InvoicePeriodEnd;
                        invoice.Status = row.Status;
                        invoice.CollectedAmount = (float)row.CollectedAmount;
                        invoice.CollectedDate = row.CollectedDate;
                        if (!string.IsNullOrEmpty(row.InvoiceItemList))
                        {
                            // The invoice items come as one XML column and are deserialized only
                            // when the text is non-empty.
                            invoice.InvoiceItemList = GenericSerializer.XMLDeserializer<List<InvoiceItemViewModel>>(Convert.ToString(row.InvoiceItemList));
                        }
                        invoices.Add(invoice);
                    }
                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>();
                    // Read after the loop so that the procedure's count is filled in. TotalRecords
                    // is that reported count, not invoices.Count.
                    Response.Result_value.TotalRecords = Convert.ToInt32(latestCount.Value);
                    Response.Result_value.SearchResult = new List<MySpaceInvoiceViewModel>();
                    Response.Result_value.SearchResult = invoices;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching data."
                    };
                }
                return Response;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }
    }
}
