/*
 * Exposes booking, waiting-list, invoice and Lute wallet operations of the service, and each one
 * follows the same pattern. It validates the caller's authentication token through the user
 * business layer. If the validation result is positive, it passes the request parameter and the
 * user id from that result to the booking or Lute business layer and returns that response
 * unchanged. If validation fails, it builds a response of the method's own type with Result 0 and
 * the validation error's code and text copied across, so every shown operation reports token
 * failure in the same shape. Two private helpers sit alongside: one drains a stream into a byte
 * array, and one reads the calling client's network address from the current service call.
 */
using PrivoRo.BusinessLayer.Booking;
using PrivoRo.BusinessLayer.Lute;
using PrivoRo.BusinessLayer.User;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PrivoRo.Models.Common;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Lute;


namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        /// <summary>
        /// One NLog logger named after the class through GetCurrentClassLogger. Being static, it is
        /// created once and shared by all instances and by every method of this partial class, and
        /// each public operation here logs its name on entry.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Space & BandBox

        /// <summary>
        /// Returns the caller's booking list. The int request parameter goes to the booking layer
        /// as is, while the user id comes from the validated token rather than from the request
        /// body.
        /// </summary>
        public CommonServiceResponse<List<MyRoomViewModel>> MyBookingList(CommonServiceRequestWithToken<int> _Request)
        {
            logger.Info("MyBookingList");
            #region Local Variables
            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            // Validation must run before any business call, because the user id passed on is taken
            // from its result.
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            // A positive Result marks the token as valid, and zero or a negative value takes the
            // failure branch. Result_value is read only after this check.
            if (tokenValidationResponse.Result > 0)
            {
                UserId = tokenValidationResponse.Result_value;
                return _BookingBL.MyBookingList(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                // The validation response is typed on long and cannot be returned for this
                // method's type, so a new response is built. Only Result and the error's code and
                // text are set, and Result_value stays at its default.
                return new CommonServiceResponse<List<MyRoomViewModel>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }

        #endregion
        #region Waiting List

        /// <summary>
        /// Adds the caller to the waiting list described by the request view model. The int result
        /// from the booking layer is returned without change.
        /// </summary>
        public CommonServiceResponse<int> JoinWaitingList(CommonServiceRequestWithToken<JoinBandBoxWaitingListRequestViewModel> _Request)
        {
            logger.Info("CMService: JoinWaitingList");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Join Waiting List###
                UserId = tokenValidationResponse.Result_value;
                return _BookingBL.JoinWaitingList(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<int>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }
        #endregion

        #region BandBox Invoice
        /// <summary>
        /// Returns the caller's invoices wrapped in a paging result container.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>> GetBandBoxInvoiceList(CommonServiceRequestWithToken<CommonPagingFilterRequest<BandBoxInvoiceListRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetBandBoxInvoiceList");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Get [BandBox Invoice List] and return to app###
                UserId = tokenValidationResponse.Result_value;
                // The Lute list methods below pass the whole paging request, but this one hands
                // the booking layer only its Filter.
                return _BookingBL.GetBandBoxInvoiceList(_Request.RequestParam.Filter, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }
        #endregion

        #region Lute
        /// <summary>
        /// Returns the passbook detail for the caller's Lute as a paged container. The whole paging
        /// request is passed down, not just its filter.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetPatronageLutePassbookDetail(CommonServiceRequestWithToken<CommonPagingFilterRequest<LutePassbookRequestViewModel>> _Request)
        {
            logger.Info("CMService: GetPatronageLutePassbookDetail");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Get [Lute Transactions - Passbook Detail] Record and return to app###
                UserId = tokenValidationResponse.Result_value;

                return _LuteBL.GetPatronageLutePassbookDetail(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }

        /// <summary>
        /// Returns the caller's Lute wallet totals as a list. Only the user id from the token is
        /// sent to the Lute layer.
        /// </summary>
        public CommonServiceResponse<List<LuteWalletViewModel>> GetLuteWalletTotal(CommonServiceRequestWithToken<int> _Request)
        {
            logger.Info("CMService: GetLuteWalletTotal");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Get [Lute Wallet Total] and return to app###
                UserId = tokenValidationResponse.Result_value;

                return _LuteBL.GetLuteWalletTotal(UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<List<LuteWalletViewModel>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }

        /// <summary>
        /// Takes the same request type as GetPatronageLutePassbookDetail but returns transaction
        /// view models from a different Lute layer call.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<LuteTransactionsViewModel>>> GetLuteWalletTransactionsList(CommonServiceRequestWithToken<CommonPagingFilterRequest<LutePassbookRequestViewModel>> _Request)
        {
            logger.Info("GetLuteWalletTransactionsList");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Get [Lute Wallet Transactions] and return to app###
                UserId = tokenValidationResponse.Result_value;

                return _LuteBL.GetLuteWalletTransactionsList(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<CommonPagingResultContainer<List<LuteTransactionsViewModel>>>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }

        /// <summary>
        /// Purchase request. Token failure is reported before the Lute layer is reached, and on
        /// success the string response from BuyLute is returned as is.
        /// </summary>
        public CommonServiceResponse<string> BuyLute(CommonServiceRequestWithToken<BuyLuteViewModel> _Request)
        {
            logger.Info("CMService: BuyLute");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Buy Lute###
                UserId = tokenValidationResponse.Result_value;

                return _LuteBL.BuyLute(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<string>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }


        /// <summary>
        /// Submits a sell inquiry for the caller. As with BuyLute, the Lute layer's string response
        /// goes back unchanged.
        /// </summary>
        public CommonServiceResponse<string> SellLuteInquiry(CommonServiceRequestWithToken<SellLuteInquiryViewModel> _Request)
        {
            logger.Info("CMService: SellLuteInquiry");
            #region Local Variables

            long UserId;
            CommonServiceResponse<long> tokenValidationResponse;

            #endregion

            //###BusinessLayer[1]: Token Validation###
            tokenValidationResponse = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);

            //###Proceed[1]###
            if (tokenValidationResponse.Result > 0)
            {
                //###BusinessLayer[2]: Submit [Sell Lute Inquiry]###
                UserId = tokenValidationResponse.Result_value;

                return _LuteBL.SellLuteInquiry(_Request.RequestParam, UserId);
            }
            else
            {
                #region Return As Token Validation Fail
                return new CommonServiceResponse<string>
                {
                    Result = 0,
                    Error_value = new CommonCustomError
                    {
                        ErrorCode = tokenValidationResponse.Error_value.ErrorCode,
                        ErrorText = tokenValidationResponse.Error_value.ErrorText
                    }
                };
                #endregion
            }
        }
        #endregion

        #region [zalleRia PHP] Image File Upload - HELPER FUNCTION

        //#####[zalleRia PHP] Image File Upload - HELPER FUNCTION-ToByteArray#####
        private byte[] ToByteArray(Stream stream)
        {
            #region Local Variables
            // This 32768-byte buffer is reused for every read, so memory for the copy grows only
            // in the MemoryStream.
            byte[] buffer = new byte[32768];
            #endregion

            // The using block disposes the MemoryStream on return, which is safe because ToArray
            // has already copied its contents out.
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    // Read may return fewer bytes than asked for even before the end, so only the
                    // count it returns is used.
                    int read = stream.Read(buffer, 0, buffer.Length);
                    // Read returns 0 at the end of the stream, which ends the loop. For a
                    // 70,000-byte stream the reads return 32768, 32768, 4464 and then 0, and the
                    // returned array holds 70,000 bytes.
                    if (read <= 0)
                        return ms.ToArray();

                    // Only the first read bytes are written, so stale data left in the buffer from
                    // an earlier, longer read is never copied.
                    ms.Write(buffer, 0, read);
                }
            }
        }
        //#####[zalleRia PHP] Image File Upload - HELPER FUNCTION-GetClientAddress#####
        private string GetClientAddress()
        {
            try
            {
                // The remote endpoint property is read from the incoming message of the current
                // service operation. OperationContext.Current is null outside a service call, and
                // the as cast yields null if the property has another type.
                RemoteEndpointMessageProperty endpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                // The address is logged on every call before it is returned.
                logger.Info(endpoint.Address);
                return endpoint.Address;
            }
            catch (Exception e)
            {
                // Any exception while reading the address, including a null dereference from the
                // cases above, is logged here and not rethrown.
                logger.Error(e);
                // An empty string signals to callers that no address was found, so they must
                // handle it rather than expect an exception.
                return string.Empty;
            }
        }
        #endregion
    }
}
