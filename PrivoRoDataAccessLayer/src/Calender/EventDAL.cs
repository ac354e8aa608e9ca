/*
 * Reads and updates a user's calendar events through stored procedures on a single Entity
 * Framework context. The methods map the procedures' rows or output parameters into a
 * CommonServiceResponse: Result is 1 with Result_value on success, or 0 with error 101. Paging of
 * the event list is decided by the procedure, which reports the page size and total count back.
 * Declining returns the remaining event members and hands a notification id to the caller through
 * an out parameter.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;
using PrivoRo.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PrivoRo.DataAccessLayer.Calender
{
    public class EventDAL
    {
        //Create instance of Class library
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created in the constructor and shared by both methods of the instance.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// To initialize connection at the time of object instance creation
        /// </summary>
        public EventDAL()
        {
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// to get My Event List
        /// </summary>
        /// <param name="_Request">It holds CommonPagingFilterRequest</param>
        /// <param name="UserId">It holds user id</param>
        /// <returns>It returns My Event List</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> GetMyEventList(CommonPagingFilterRequest<CalendarRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetMyEventList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>> Response = new CommonServiceResponse<CommonPagingResultContainer<List<EventViewModel>>>();
            try
            {
                // PageSize and TotalRecords are both outputs: the procedure decides how many rows
                // a page holds and reports the full count. Only PageIndex comes from the caller.
                var rows = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(int));
                var count = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(int));
                // Filter.Type and Filter.TodayDate are passed straight through, so a null
                // _Request.Filter throws before the database is reached and ends in error 101.
                var data = _dbContext.USP_GetUserEventList(UserId, _Request.Filter.Type, _Request.Filter.TodayDate, _Request.PageIndex, rows, count);
                List<EventViewModel> results = new List<EventViewModel>();
                // Unlike the booking lists, a null result is not an error here: like an empty set,
                // it yields Result 1 with an empty list.
                if (data != null)
                {
                    foreach (var row in data)
                    {
                        EventViewModel item = new EventViewModel();
                        item.EventId = row.EventId;
                        item.EventUserLogId = row.EventUserId;
                        item.UserId = row.UserId;
                        // A null owner, module or time column becomes 0, and a null Declined or
                        // IsCancelled becomes false, through Convert.
                        item.EventOwnerId = Convert.ToInt64(row.OwnerId);
                        item.EventOwnerName = row.OwnerName;
                        item.Title = row.Title;
                        item.EventDate = Convert.ToInt32(row.EventDate);
                        item.Accepted = row.Accepted;
                        item.Declined = Convert.ToBoolean(row.Declined);
                        item.DeclinedMessage = row.DeclinedMessage;
                        item.StartTime = Convert.ToInt32(row.StartTime);
                        item.EndTime = Convert.ToInt32(row.EndTime);
                        item.Module = Convert.ToInt32(row.Module);
                        item.ModuleId = Convert.ToInt64(row.ModuleId);
                        item.EventCancelled = Convert.ToBoolean(row.IsCancelled);
                        item.CancelledMessage = row.CancelledMessage;
                        // Other members arrive as XML and are deserialized only when present.
                        if (!string.IsNullOrEmpty(row.OtherUsersInEvent))
                        {
                            item.OtherUsersInEvent = GenericSerializer.XMLDeserializer<List<EventMemberViewModel>>(row.OtherUsersInEvent);
                        }
                        results.Add(item);
                    }
                }

                // The output values are read only after the loop has consumed every row, which
                // Entity Framework requires before it fills output parameters. For example, a
                // reported PageSize of 10 and TotalRecords of 35 go into RecordsPerPage and
                // TotalRecords next to the caller's PageIndex.
                Response.Result = 1;
                Response.Result_value = new CommonPagingResultContainer<List<EventViewModel>>();
                Response.Result_value.SearchResult = results;
                Response.Result_value.PageIndex = _Request.PageIndex;
                Response.Result_value.RecordsPerPage = Convert.ToInt32(rows.Value);
                Response.Result_value.TotalRecords = Convert.ToInt32(count.Value);
                return Response;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting event list."
                };
            }
            return Response;
        }

        /// <summary>
        /// To Decline Event
        /// </summary>
        /// <param name="_Request">It holds DeclinedMessageViewModel</param>
        /// <param name="UserId">It holds user id</param>
        /// <param name="NotificationId">It holds notification id</param>
        /// <returns>It returns the other users in the event</returns>
        public CommonServiceResponse<List<EventMemberViewModel>> DeclineEvent(DeclinedMessageViewModel _Request, long UserId, out long NotificationId)
        {
            logger.Info("Data Access Layer: DeclineEvent function called.");
            // Assigned first so the caller gets 0 on failure and on exception.
            NotificationId = 0;
            CommonServiceResponse<List<EventMemberViewModel>> Response = new CommonServiceResponse<List<EventMemberViewModel>>();
            try
            {
                var success = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                var users = new System.Data.Entity.Core.Objects.ObjectParameter("UsersInEvents", typeof(string));
                var nid = new System.Data.Entity.Core.Objects.ObjectParameter("NotificationId", typeof(long));
                // _Request.Type is passed through unchanged. The procedure returns success in
                // Result, the event members as XML in UsersInEvents and a notification id in
                // NotificationId.
                _dbContext.USP_DeclineCancelEvent(UserId, _Request.EventId, _Request.EventUserId, _Request.Type, _Request.Message, success, users, nid);
                // On a positive Result the list defaults to empty and is replaced only when the
                // XML is non-empty. An empty UsersInEvents therefore gives Result 1, an empty list
                // and the notification id.
                if (Convert.ToInt32(success.Value) > 0)
                {
                    Response.Result = 1;
                    NotificationId = Convert.ToInt64(nid.Value);
                    Response.Result_value = new List<EventMemberViewModel>();
                    if (!string.IsNullOrEmpty(Convert.ToString(users.Value)))
                    {
                        Response.Result_value = GenericSerializer.XMLDeserializer<List<EventMemberViewModel>>(Convert.ToString(users.Value));
                    }
                }
                else
                {
                    // A non-positive Result gives the fixed error 101, since this procedure has no
                    // error code or text outputs.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error occurred in operation."
                    };
                }
                return Response;
            }
            catch (Exception ex)
            {
                // Exceptions, including XML deserialization failures, are logged and reported as
                // error 101 with NotificationId left at 0.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error occurred in operation."
                };
            }
            return Response;
        }
    }
}
