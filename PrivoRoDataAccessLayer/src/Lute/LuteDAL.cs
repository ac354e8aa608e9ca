/*
 * Wraps the stored procedures behind the Lute wallet: it reads a user's beats passbook, wallet
 * totals and wallet transactions, records a Lute purchase and records a sell inquiry. Each public
 * method calls one procedure on the entity context the instance created in its constructor. It
 * maps the rows or output parameters into view models and wraps them in a CommonServiceResponse
 * whose Result is 1 on success and 0 on failure. Failures set Error_value: 101 for a caught
 * exception, 111 when a procedure gives back no result set, or the code the procedure itself
 * reports. Exceptions caught inside a method are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using PrivoRo.Models;
using PrivoRo.Models.Common;
using PrivoRo.Utilities;
using NLog;
using PrivoRo.Models.Lute;
using PrivoRo.Models.Beats;

namespace PrivoRo.DataAccessLayer.Lute
{
    public class LuteDAL
    {
        /// <summary>
        /// Created once per instance and used by every method, so all calls made through one
        /// LuteDAL share one context.
        /// </summary>
        private PrivoRo.DataAccessLayer.DataModel.PrivoRoEntities _dbContext;

        public LuteDAL()
        {
            _dbContext = new DataModel.PrivoRoEntities();
        }

        /// <summary>
        /// Returns one page of the user's beats passbook for the Lute named in the filter, plus a
        /// count and a balance that the procedure reports through output parameters. The request's
        /// PageIndex is also copied into the result unchanged. A null result set still counts as
        /// success, with an empty list.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetPatronageLutePassbookDetail(
            CommonPagingFilterRequest<LutePassbookRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetPatronageLutePassbookDetail function called.");
            PrivoRo.Models.Common.CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<BeatsPassbookViewModel>>> serObj = new CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<BeatsPassbookViewModel>>>();

            try
            {
                // Output parameters typed int and float; Entity Framework binds them to the
                // procedure by name, so these names must match the procedure's parameter names.
                System.Data.Entity.Core.Objects.ObjectParameter LatestCount = new System.Data.Entity.Core.Objects.ObjectParameter("LatestCount", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter LuteBlance = new System.Data.Entity.Core.Objects.ObjectParameter("LuteBlance", typeof(float));
                var result = _dbContext.USP_GetPatronageLutePassbook(UserId, _Request.PageIndex, _Request.Filter.LuteId, LatestCount, LuteBlance);
                List<BeatsPassbookViewModel> lstBeats = new List<BeatsPassbookViewModel>();
                if (result!=null)
                {
                    // Enumerating the result reads the whole result set. Entity Framework fills
                    // output parameters only after the results have been fully read, so
                    // LatestCount and LuteBlance must be read after this loop and not before it.
                    foreach (var item in result)
                    {
                        BeatsPassbookViewModel BeatsObj = new BeatsPassbookViewModel();
                        BeatsObj.BeatId = item.BeatId;
                        // Convert.ToSingle turns Beats into the float that the view model holds; a
                        // null Beats would become 0 instead of throwing.
                        BeatsObj.Beats = Convert.ToSingle(item.Beats);
                        BeatsObj.BeatType = (int)item.BeatType;
                        BeatsObj.BeatDescription = item.Description;
                        BeatsObj.ModuleType = item.ModuleType;
                        BeatsObj.ModuleName = item.Module;
                        BeatsObj.CreatedDate = item.CreatedDate;
                        lstBeats.Add(BeatsObj);                 
                    }
                }
                
                serObj.Result =1;
                serObj.Result_value = new CommonPagingResultContainer<List<BeatsPassbookViewModel>>();
                serObj.Result_value.SearchResult = new List<BeatsPassbookViewModel>();
                serObj.Result_value.SearchResult = lstBeats;
                serObj.Result_value.PageIndex = _Request.PageIndex;
                // Read only after the loop has consumed every row, when the output value is
                // available; the float LuteBlance widens to double for LuteBalance.
                serObj.Result_value.LatestCount = Convert.ToInt32(LatestCount.Value);
                serObj.Result_value.LuteBalance = Convert.ToDouble(LuteBlance.Value);

             
            }
            catch (Exception e)
            {
                logger.Error(e);
                serObj.Result = 0;
                // Any exception, including a failed conversion of an output value, ends here with
                // the generic code 101.
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error occurred." };
            }
            return serObj;
        }

        /// <summary>
        /// Returns the user's per-wallet Lute totals, one view model per row. No rows gives success
        /// with an empty list, while a null result set gives failure 111.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<List<LuteWalletViewModel>> GetLuteWalletTotal(long UserId)
        {
            logger.Info("Data Access Layer: GetLuteWalletTotal function called.");
            PrivoRo.Models.Common.CommonServiceResponse<List<LuteWalletViewModel>> serObj = new CommonServiceResponse<List<LuteWalletViewModel>>();

            try
            {
                List<LuteWalletViewModel> lstWallet = new List<LuteWalletViewModel>();
                var result = _dbContext.USP_GetWalletTotalBalance(UserId);
                if (result != null)
                {

                    foreach (var item in result)
                    {
                        LuteWalletViewModel LuteWalletObj = new LuteWalletViewModel();

                        LuteWalletObj.WalletId = item.WalletId;
                        LuteWalletObj.UserId = item.UserId;
                        LuteWalletObj.WalletName = item.WalletModule;
                        LuteWalletObj.WalletModuleId = item.ModuleId;
                        // The explicit cast to float fails at run time if TotalLute is null, and
                        // the catch then reports code 101.
                        LuteWalletObj.WalletBalance = (float)item.TotalLute;
                        lstWallet.Add(LuteWalletObj);
                    }

                    serObj.Result = 1;
                    serObj.Result_value = new List<LuteWalletViewModel>();
                    serObj.Result_value = lstWallet;
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return serObj;
        }

        /// <summary>
        /// Lists the wallet transactions that match the filter's WalletId and TransactionId, which
        /// are the only filter fields sent to the procedure. The request's PageIndex is copied into
        /// the result unchanged.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<LuteTransactionsViewModel>>> GetLuteWalletTransactionsList(CommonPagingFilterRequest<LutePassbookRequestViewModel> _Request, 
            long UserId)
        {
            logger.Info("Data Access Layer: GetLuteWalletTransactionsList function called.");
            PrivoRo.Models.Common.CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<LuteTransactionsViewModel>>> serObj = new CommonServiceResponse<PrivoRo.Models.Common.CommonPagingResultContainer<List<LuteTransactionsViewModel>>>();

            try
            {
                List<LuteTransactionsViewModel> lstTransactions = new List<LuteTransactionsViewModel>();

                // Bound to the procedure's output parameter named LatestCount; its value becomes
                // TotalRecords once the rows have been read.
                System.Data.Entity.Core.Objects.ObjectParameter TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("LatestCount", typeof(int));
                var result = _dbContext.USP_GetLuteWalletTransactions(UserId, _Request.Filter.WalletId, _Request.Filter.TransactionId, 
                    TotalRecords);
                
                if (result != null)
                {
                    foreach (var item in result)
                    {
                        LuteTransactionsViewModel Obj = new LuteTransactionsViewModel();
                        Obj.TransactionId = item.TransactionId;
                        Obj.WalletId = item.WalletId;
                        Obj.LuteCount = (float)item.LuteCount;
                        Obj.TransactionAmount = (float)item.TransactionAmount;
                        Obj.TransactionType = item.TransactionType;
                        Obj.ModuleType = item.ModuleType;
                        // Convert.ToInt64 turns a null ModuleId or SubModuleId into 0 instead of
                        // throwing.
                        Obj.ModuleId = Convert.ToInt64(item.ModuleId);
                        Obj.SubModuleId = Convert.ToInt64(item.SubModuleId);
                        Obj.Notes = item.Notes;

                        lstTransactions.Add(Obj);
                    }

                    serObj.Result = 1;
                    serObj.Result_value = new CommonPagingResultContainer<List<LuteTransactionsViewModel>>();
                    serObj.Result_value.PageIndex = _Request.PageIndex;
                    serObj.Result_value.SearchResult = lstTransactions;
                    // Read after the foreach has consumed the rows, which is when Entity Framework
                    // has filled the output value.
                    serObj.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting list." };
            }
            return serObj;
        }

        /// <summary>
        /// Records a Lute purchase through one procedure call and returns the procedure's Result id
        /// as a string; for example, 57 becomes "57". A Result of zero or less is a failure, and
        /// the procedure's own ErrorCode and ErrorText are passed to the caller.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<string> BuyLute(BuyLuteViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: BuyLute function called.");
            PrivoRo.Models.Common.CommonServiceResponse<string> serObj = new CommonServiceResponse<string>();

            try
            {
                System.Data.Entity.Core.Objects.ObjectParameter Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(long));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // No result set is read here; the outcome comes only through the three output
                // parameters, which are filled when the call returns.
                _dbContext.USP_ProcessingBuyLuteTransaction(UserId, _Request.TransactionToken, _Request.WalletId, _Request.LuteCount, 
                    _Request.TransactionAmount, _Request.TransactionType, _Request.ModuleType,_Request.ModuleId, _Request.SubModuleId, _Request.Notes, Result, ErrorCode, ErrorText);
                if(Convert.ToInt64(Result.Value) > 0)
                {
                    serObj.Result = 1;
                    serObj.Result_value = Convert.ToString(Result.Value) ;
                }
                else
                {
                    serObj.Result = 0;
                    // Passes the procedure's own code and text through, so the caller sees the
                    // specific refusal rather than a generic code.
                    serObj.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in saving details." };
            }
            return serObj;
        }

        /// <summary>
        /// Records a sell inquiry for one wallet and returns its Result id as a string. On success,
        /// the out values carry the user's email, full name and wallet title as the procedure
        /// reports them.
        /// </summary>
        public PrivoRo.Models.Common.CommonServiceResponse<string> SellLuteInquiry(SellLuteInquiryViewModel _Request, long UserId, out string UserEmail,
            out string UserFullName, out string WalletTitle)
        {
            logger.Info("Data Access Layer: SellLuteInquiry function called.");
            PrivoRo.Models.Common.CommonServiceResponse<string> serObj = new CommonServiceResponse<string>();
            // An out parameter must be assigned on every path, so these start empty; if the
            // procedure refuses or the call throws, the caller receives empty strings.
            UserEmail = "";
            UserFullName = "";
            WalletTitle = "";

            try
            {
                System.Data.Entity.Core.Objects.ObjectParameter Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(long));
                System.Data.Entity.Core.Objects.ObjectParameter lWalletTitle = new System.Data.Entity.Core.Objects.ObjectParameter("WalletTitle", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter lUserEmail = new System.Data.Entity.Core.Objects.ObjectParameter("UserEmail", typeof(string));
                System.Data.Entity.Core.Objects.ObjectParameter lUserFullName = new System.Data.Entity.Core.Objects.ObjectParameter("UserFullName", typeof(string));

                _dbContext.USP_CreateSellLuteEnquiryRecord(UserId, _Request.LuteWalletId,_Request.Description, Result, lUserEmail, lUserFullName, lWalletTitle);
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    serObj.Result = 1;
                    serObj.Result_value = Convert.ToString(Result.Value);
                    UserEmail = Convert.ToString(lUserEmail.Value);
                    UserFullName = Convert.ToString(lUserFullName.Value);
                    WalletTitle = Convert.ToString(lWalletTitle.Value);
                }
                else
                {
                    serObj.Result = 0;
                    // This branch and the catch both report 101 with the same text, so the caller
                    // cannot tell a procedure refusal from an exception.
                    serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in saving details." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in saving details." };
            }
            return serObj;
        }

        /// <summary>
        /// One logger per class, created once when the type is initialized and shared by all
        /// instances; GetCurrentClassLogger names it after LuteDAL.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
