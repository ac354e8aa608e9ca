/*
 * Calls the beats and notification stored procedures and wraps each outcome for the service layer.
 * Each public method creates typed, valueless ObjectParameters for the procedure's outputs and
 * calls the matching function on the shared _dbContext. It then reads those outputs through
 * HasValue, so a NULL output becomes a default instead of a conversion error. Write procedures
 * report success through a Result output, and ProcedureError turns their ErrorCode and ErrorText
 * into the response error. List procedures return rows plus PageSize and TotalRecords outputs,
 * which are read after the rows. Exceptions raised inside the try blocks are logged and become
 * Internal_Error responses rather than reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Notification;
using NLog;

namespace PrivoRo.DataAccessLayer.Beats
{
    /// <summary>
    /// Data access for beats (passbook, pay, redeem) and the user's notifications. Each public
    /// method runs one stored procedure and wraps the outcome in a CommonServiceResponse: Result 1
    /// with Result_value on success, Result 0 with Error_value on failure (the procedure's own
    /// ErrorCode/ErrorText where it reports them, 101 on an exception).
    /// </summary>
    public class BeatsDAL
    {
        /// <summary>
        /// Static, so every BeatsDAL instance writes to one logger named after this class.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One context per BeatsDAL, created in the constructor and used by every call on that
        /// instance. A DbContext is not thread-safe, so one instance should not serve concurrent
        /// calls.
        /// </summary>
        private PrivoRoEntities _dbContext;

        public BeatsDAL()
        {
            // Because the context is built here, a failure to build it throws from the
            // constructor, outside the try blocks of the methods below.
            _dbContext = new PrivoRoEntities();
        }

        /// <summary>
        /// Pays beats from UserId to _Request.PayToUserId. Result_value is the payer's remaining
        /// beats; NotificationId is the notice the procedure created for the payee.
        /// </summary>
        public CommonServiceResponse<float> PayBeats(BeatsExchangeViewModel _Request, long UserId, out long NotificationId)
        {
            logger.Info("Data Access Layer: PayBeats function called.");
            // An out parameter must be assigned on every path. Setting it before the try means the
            // failure branch and the catch both leave it at 0.
            NotificationId = 0;
            CommonServiceResponse<float> _Response = new CommonServiceResponse<float>();
            try
            {
                // Valueless typed placeholders: the procedure fills them, and the type tells
                // Entity Framework how to read each output back.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _RemaningBeats = new ObjectParameter("RemaningBeats", typeof(double));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Arguments go in the procedure's order: payer, payee, amount, then the five
                // outputs. A null _Request throws here and is handled by the catch below.
                _dbContext.USP_PayBeats(UserId, _Request.PayToUserId, _Request.Beats, _Result, _NotificationId, _RemaningBeats, _ErrorCode, _ErrorText);

                // Any positive Result counts as success; 0, a negative value or NULL takes the
                // error branch. HasValue must run first, because Convert.ToInt32 throws on DBNull.
                if (HasValue(_Result) && Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = 1;
                    // The double output is narrowed to float, so a balance of 1234567.89 comes
                    // back as 1234567.875. A NULL balance gives 0.
                    _Response.Result_value = HasValue(_RemaningBeats) ? Convert.ToSingle(_RemaningBeats.Value) : 0;
                    // If the procedure returns no NotificationId, the out value stays 0 even
                    // though the payment succeeded.
                    if (HasValue(_NotificationId))
                        NotificationId = Convert.ToInt64(_NotificationId.Value);
                }
                else
                {
                    _Response.Result = 0;
                    // Example: Result 0, ErrorCode 7 and ErrorText NULL give the error {7, "Error
                    // in paying beats."}. If both are NULL, the error is Internal_Error with that
                    // same text.
                    _Response.Error_value = ProcedureError(_ErrorCode, _ErrorText, "Error in paying beats.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                // The procedure's error outputs are not consulted on this path, even if the call
                // filled them before the exception.
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in paying beats." };
            }
            return _Response;
        }

        /// <summary>
        /// Spends beats on the redeem offer _Request.RedeemBeatMasterId for _Request.ItemToPromote.
        /// Result_value is the user's beats balance afterwards; NotificationIds (comma separated)
        /// and NotificationTypeId describe the notices the procedure created.
        /// </summary>
        public CommonServiceResponse<float> RedeemBeats(RedeemBeatRequestModel _Request, long UserId, out string NotificationIds, out int NotificationTypeId)
        {
            logger.Info("Data Access Layer: RedeemBeats function called.");
            // Both out values get defaults first, so the failure branch and the catch still assign
            // them.
            NotificationIds = string.Empty;
            NotificationTypeId = 0;
            CommonServiceResponse<float> _Response = new CommonServiceResponse<float>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                // A string output: NotificationIds is handed back unparsed, exactly as the
                // procedure wrote it.
                ObjectParameter _NotificationIds = new ObjectParameter("NotificationIds", typeof(string));
                ObjectParameter _NotificationTypeId = new ObjectParameter("NotificationTypeId", typeof(int));
                ObjectParameter _BeatsBalance = new ObjectParameter("BeatsBalance", typeof(double));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Argument order is user, ItemToPromote, RedeemBeatMasterId, then the six outputs
                // in the procedure's order.
                _dbContext.USP_RedeemBeats(UserId, _Request.ItemToPromote, _Request.RedeemBeatMasterId, _Result, _NotificationIds, _NotificationTypeId, _BeatsBalance, _ErrorCode, _ErrorText);

                if (HasValue(_Result) && Convert.ToInt32(_Result.Value) > 0)
                {
                    _Response.Result = 1;
                    // A NULL BeatsBalance yields 0, which cannot be told apart from a real zero
                    // balance.
                    _Response.Result_value = HasValue(_BeatsBalance) ? Convert.ToSingle(_BeatsBalance.Value) : 0;
                    if (HasValue(_NotificationIds))
                        NotificationIds = Convert.ToString(_NotificationIds.Value);
                    // Read independently of NotificationIds. Either output can be present without
                    // the other, and a missing one keeps its default ("" or 0).
                    if (HasValue(_NotificationTypeId))
                        NotificationTypeId = Convert.ToInt32(_NotificationTypeId.Value);
                }
                else
                {
                    _Response.Result = 0;
                    // As in PayBeats, the procedure's own code and text replace the defaults only
                    // where each is present.
                    _Response.Error_value = ProcedureError(_ErrorCode, _ErrorText, "Error in redeeming beats.");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in redeeming beats." };
            }
            return _Response;
        }

        /// <summary>
        /// One page of the user's beats passbook. Filter is the beat type: 1 spent, 2 earned.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetBeatPassbookDetail(CommonPagingFilterRequest<int> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBeatPassbookDetail function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>>();
            try
            {
                List<BeatsPassbookViewModel> _ResultList = new List<BeatsPassbookViewModel>();
                // Only the outputs are placeholders; the filter and page index go in as plain
                // values.
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // ObjectResult reads the rows lazily: nothing is materialised until the foreach,
                // and the result can be enumerated only once.
                ObjectResult<USP_GetBeatsPassbookDetail_Result> result = _dbContext.USP_GetBeatsPassbookDetail(UserId, _Request.Filter, _Request.PageIndex, _PageSize, _TotalRecords);

                if (result != null)
                {
                    foreach (USP_GetBeatsPassbookDetail_Result r in result)
                    {
                        // Beats is converted to float; the other columns are copied as they are.
                        _ResultList.Add(new BeatsPassbookViewModel
                        {
                            BeatId = r.BeatId,
                            Beats = Convert.ToSingle(r.Beats),
                            BeatType = r.BeatType,
                            BeatDescription = r.Description,
                            ModuleType = r.ModuleType,
                            ModuleName = r.Module,
                            CreatedDate = r.CreatedDate
                        });
                    }
                    // Output parameters are filled only once the rows have been read.
                    _Response.Result = 1;
                    _Response.Result_value = new CommonPagingResultContainer<List<BeatsPassbookViewModel>>();
                    // PageIndex is echoed from the request, while RecordsPerPage and TotalRecords
                    // come from the procedure. With PageSize 10 and TotalRecords 45, the client
                    // can work out 5 pages.
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResultList;
                    // A NULL PageSize output becomes 0 here, so a client dividing by
                    // RecordsPerPage must allow for 0.
                    _Response.Result_value.RecordsPerPage = HasValue(_PageSize) ? Convert.ToInt32(_PageSize.Value) : 0;
                    _Response.Result_value.TotalRecords = HasValue(_TotalRecords) ? Convert.ToInt32(_TotalRecords.Value) : 0;
                }
                else
                {
                    _Response.Result = 0;
                    // Fetch_Failed marks a null result object, as distinct from Internal_Error,
                    // which marks a thrown exception.
                    _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting beats passbook detail." };
            }
            return _Response;
        }

        /// <summary>
        /// The user's total earned and total spent beats (the lists of the returned model stay
        /// null).
        /// </summary>
        public CommonServiceResponse<BeatsPassbookFrontViewModel> GetBeatsDetail(long UserId)
        {
            logger.Info("Data Access Layer: GetBeatsDetail function called.");
            CommonServiceResponse<BeatsPassbookFrontViewModel> _Response = new CommonServiceResponse<BeatsPassbookFrontViewModel>();
            try
            {
                ObjectParameter _TotalEarnedBeats = new ObjectParameter("TotalEarnedBeats", typeof(double));
                ObjectParameter _TotalSpentBeats = new ObjectParameter("TotalSpentBeats", typeof(double));

                // This procedure returns only outputs and no rows, so the outputs are readable as
                // soon as the call returns.
                _dbContext.USP_GetBeatsDetail(UserId, _TotalEarnedBeats, _TotalSpentBeats);

                // The procedure returns no success flag, so any call that does not throw yields
                // Result 1, and NULL totals read as 0.
                _Response.Result = 1;
                _Response.Result_value = new BeatsPassbookFrontViewModel();
                _Response.Result_value.TotalEarnedBeats = HasValue(_TotalEarnedBeats) ? Convert.ToSingle(_TotalEarnedBeats.Value) : 0;
                // The model property is TotalSpendBeats, while the output parameter is
                // TotalSpentBeats.
                _Response.Result_value.TotalSpendBeats = HasValue(_TotalSpentBeats) ? Convert.ToSingle(_TotalSpentBeats.Value) : 0;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting beats detail." };
            }
            return _Response;
        }

        /// <summary>
        /// One page of the notifications sent to the user, newest first.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> GetUserNotificationList(CommonPagingFilterRequest<NotificationRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserNotificationList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<NotificationViewModel>>>();
            try
            {
                List<NotificationViewModel> _ResultList = new List<NotificationViewModel>();
                ObjectParameter _PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter _TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // No filter lists every notification type, seen or not.
                NotificationRequestViewModel _Filter = _Request.Filter ?? new NotificationRequestViewModel();
                // The filter values go in as given, while PageIndex comes from the outer request,
                // not from the filter.
                ObjectResult<USP_GetUserNotificationList_Result> result = _dbContext.USP_GetUserNotificationList(UserId, _Filter.NotificationTypeId, _Filter.UnseenOnly, _Request.PageIndex, _PageSize, _TotalRecords);

                if (result != null)
                {
                    foreach (USP_GetUserNotificationList_Result r in result)
                    {
                        // The nullable columns ModuleType, ModuleId and FromUserId are folded to
                        // 0. A row without a module or sender therefore looks the same as one
                        // whose id is 0.
                        _ResultList.Add(new NotificationViewModel
                        {
                            NotificationToId = r.NotificationToId,
                            NotificationId = r.NotificationId,
                            NotificationTypeId = r.NotificationTypeId,
                            ModuleType = r.ModuleType ?? 0,
                            ModuleId = r.ModuleId ?? 0,
                            Message = r.Message,
                            FromUserId = r.FromUserId ?? 0,
                            FromUserName = r.FromUserName,
                            FromUserProfilePic = r.FromUserProfilePicURL,
                            IsSeen = r.IsSeen,
                            CreatedDate = r.CreatedDate
                        });
                    }
                    // PageSize and TotalRecords are read here, after the loop has drained the
                    // reader, for the same reason as in GetBeatPassbookDetail.
                    _Response.Result = 1;
                    _Response.Result_value = new CommonPagingResultContainer<List<NotificationViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = _ResultList;
                    _Response.Result_value.RecordsPerPage = HasValue(_PageSize) ? Convert.ToInt32(_PageSize.Value) : 0;
                    _Response.Result_value.TotalRecords = HasValue(_TotalRecords) ? Convert.ToInt32(_TotalRecords.Value) : 0;
                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Fetch_Failed, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting notification list." };
            }
            return _Response;
        }

        /// <summary>
        /// Returns one number from an output, with no rows. Any call that does not throw yields
        /// Result 1, and a NULL count reads as 0.
        /// </summary>
        public CommonServiceResponse<int> GetUnseenNotificationCount(long UserId)
        {
            logger.Info("Data Access Layer: GetUnseenNotificationCount function called.");
            CommonServiceResponse<int> _Response = new CommonServiceResponse<int>();
            try
            {
                ObjectParameter _UnseenCount = new ObjectParameter("UnseenCount", typeof(int));

                _dbContext.USP_GetUnseenNotificationCount(UserId, _UnseenCount);

                _Response.Result = 1;
                _Response.Result_value = HasValue(_UnseenCount) ? Convert.ToInt32(_UnseenCount.Value) : 0;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in getting notification count." };
            }
            return _Response;
        }

        /// <summary>
        /// Marks the user's copy _Request.NotificationToId as seen. The procedure's last statement
        /// is that update, so its row count says whether the user has such a notification.
        /// </summary>
        public CommonServiceResponse<bool> UpdateNotificationMessageSeen(NotificationSeenRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateNotificationMessageSeen function called.");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                // The non-generic function returns the affected row count, not rows, and it is
                // that count the branch below tests.
                int _RowCount = _dbContext.USP_UpdateMessageSeen(UserId, _Request.NotificationToId);

                // 0 means no row matched this user and id. A count of -1, which ADO.NET reports
                // when the server suppresses row counts, also lands in the not-found branch.
                if (_RowCount > 0)
                {
                    _Response.Result = 1;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = 0;
                    _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Data_Not_Found, ErrorText = "Notification not found." };
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Response.Result = 0;
                _Response.Error_value = new CommonCustomError { ErrorCode = (int)CustomErrorCodes.Internal_Error, ErrorText = "Error in updating notification seen status." };
            }
            return _Response;
        }

        /// <summary>
        /// A NULL output arrives as DBNull.Value, which Convert cannot turn into a number.
        /// </summary>
        private static bool HasValue(ObjectParameter _Parameter)
        {
            // Every Convert of an output parameter in this class is guarded by this check.
            return _Parameter.Value != null && _Parameter.Value != DBNull.Value;
        }

        /// <summary>
        /// Builds the error for a failed write procedure, with each field falling back on its own.
        /// A code without text keeps the procedure's code and takes the caller's DefaultText.
        /// </summary>
        private static CommonCustomError ProcedureError(ObjectParameter _ErrorCode, ObjectParameter _ErrorText, string DefaultText)
        {
            return new CommonCustomError
            {
                ErrorCode = HasValue(_ErrorCode) ? Convert.ToInt32(_ErrorCode.Value) : (int)CustomErrorCodes.Internal_Error,
                ErrorText = HasValue(_ErrorText) ? Convert.ToString(_ErrorText.Value) : DefaultText
            };
        }
    }
}
