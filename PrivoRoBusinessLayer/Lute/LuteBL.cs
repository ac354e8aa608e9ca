/*
 * Business layer for the Lute wallet. Every method except SellLuteInquiry passes its request and
 * the caller's user id to the LuteDAL created in the constructor and returns the DAL's response
 * unchanged. SellLuteInquiry also reads the user's mail details, which the DAL returns through out
 * parameters. After a successful save it sends a confirmation mail through MailSender, and only
 * that mail step catches exceptions.
 */
using System.Collections.Generic;
using PrivoRo.BusinessLayer.Common;
using PrivoRo.DataAccessLayer.Lute;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Lute;
using NLog;

namespace PrivoRo.BusinessLayer.Lute
{
    public class LuteBL
    {
        /// <summary>
        /// Static, so all instances share one NLog logger. In this class it only records mail
        /// failures from SellLuteInquiry.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each LuteBL builds its own DAL in the constructor and keeps it for all of its calls.
        /// </summary>
        private LuteDAL _LuteDAL;

        public LuteBL()
        {
            _LuteDAL = new LuteDAL();
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<BeatsPassbookViewModel>>> GetPatronageLutePassbookDetail(CommonPagingFilterRequest<LutePassbookRequestViewModel> _Request, long UserId)
        {
            return _LuteDAL.GetPatronageLutePassbookDetail(_Request, UserId);
        }

        public CommonServiceResponse<List<LuteWalletViewModel>> GetLuteWalletTotal(long UserId)
        {
            return _LuteDAL.GetLuteWalletTotal(UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<LuteTransactionsViewModel>>> GetLuteWalletTransactionsList(CommonPagingFilterRequest<LutePassbookRequestViewModel> _Request, long UserId)
        {
            return _LuteDAL.GetLuteWalletTransactionsList(_Request, UserId);
        }

        public CommonServiceResponse<string> BuyLute(BuyLuteViewModel _Request, long UserId)
        {
            return _LuteDAL.BuyLute(_Request, UserId);
        }

        /// <summary>
        /// Records the sell enquiry, then confirms it by mail to the address the DAL hands back.
        /// A failed mail is logged and does not undo the recorded enquiry.
        /// </summary>
        public CommonServiceResponse<string> SellLuteInquiry(SellLuteInquiryViewModel _Request, long UserId)
        {
            // The DAL fills these three values from the stored enquiry. They are read only when
            // the save reports Result 1.
            string UserEmail, UserFullName, WalletTitle;
            var Response = _LuteDAL.SellLuteInquiry(_Request, UserId, out UserEmail, out UserFullName, out WalletTitle);

            // Result 1 marks a saved enquiry. A failed save, or a user with no email address,
            // sends no mail, and the DAL's response is still returned. Result_value is shown to
            // the user as the enquiry number.
            if (Response.Result == 1 && !string.IsNullOrEmpty(UserEmail))
            {
                try
                {
                    MailSender.Send(UserEmail, "Sell Lute enquiry received",
                        "Dear " + UserFullName + ",\r\n\r\n" +
                        "We have received your enquiry to sell Lute from your wallet \"" + WalletTitle + "\" (enquiry no. " + Response.Result_value + ").\r\n" +
                        "Your note: " + _Request.Description + "\r\n\r\n" +
                        "We will contact you shortly.");
                }
                catch (System.Exception Ex)
                {
                    // The exception is logged and swallowed, so Response keeps its success values
                    // and the caller cannot tell that the mail failed.
                    logger.Error(Ex);
                }
            }

            // The same DAL response is returned whether the mail was sent, skipped or failed.
            return Response;
        }
    }
}
