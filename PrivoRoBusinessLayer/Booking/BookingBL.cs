/*
 * Booking calls for BandBox spaces: most forward to the BookingDAL made in the constructor and
 * return its response, while JoinWaitingList also mails a confirmation through MailSender using
 * the email, name and box title the DAL hands back through out parameters.
 */
using System;
using System.Collections.Generic;
using NLog;
using PrivoRo.BusinessLayer.Common;
using PrivoRo.DataAccessLayer.Booking;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Common;

namespace PrivoRo.BusinessLayer.Booking
{
    public class BookingBL
    {
        private BookingDAL _BookingDAL;
        /// <summary>
        /// Static, so one logger serves every BookingBL instance.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public BookingBL()
        {
            _BookingDAL = new BookingDAL();
        }

        /// <summary>
        /// AddBooking answers with a string from the DAL rather than an id number.
        /// </summary>
        public CommonServiceResponse<string> AddBooking(BookingViewModel _Request, long UserId)
        {
            return _BookingDAL.AddBooking(_Request, UserId);
        }

        /// <summary>
        /// Joins the waiting list and, once joined, confirms it by mail to the address the
        /// procedure hands back. A failed mail is logged and does not undo the join.
        /// </summary>
        public CommonServiceResponse<int> JoinWaitingList(JoinBandBoxWaitingListRequestViewModel _Request, long UserId)
        {
            string UserEmail, UserFullName, BandBoxTitle;
            CommonServiceResponse<int> _Response = _BookingDAL.JoinWaitingList(_Request, UserId, out UserEmail, out UserFullName, out BandBoxTitle);
            // Mail goes out only when the DAL reports Result above 0 and an address came back; a
            // successful join with no address returned skips the mail.
            if (_Response.Result > 0 && !string.IsNullOrEmpty(UserEmail))
            {
                try
                {
                    MailSender.Send(UserEmail, "Waiting list: " + BandBoxTitle,
                        "Hello " + UserFullName + ",\n\nYou have joined the waiting list for " + BandBoxTitle
                        + ". We will let you know as soon as a place is free.\n");
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            return _Response;
        }

        /// <summary>
        /// Takes an int building id, as the BuildingBL reads do.
        /// </summary>
        public CommonServiceResponse<List<MyRoomViewModel>> MyBookingList(int BuildingId, long UserId)
        {
            return _BookingDAL.MyBookingList(BuildingId, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<MySpaceInvoiceViewModel>>> GetBandBoxInvoiceList(BandBoxInvoiceListRequestViewModel _Request, long UserId)
        {
            return _BookingDAL.GetBandBoxInvoiceList(_Request, UserId);
        }
    }
}
