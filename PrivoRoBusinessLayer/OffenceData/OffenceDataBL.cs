/*
 * Forwards a user's offence report, with the reporter's id and IP address, to OffenceDataDAL and
 * returns the DAL's response without any checks.
 */
using PrivoRo.DataAccessLayer.OffenceData;
using PrivoRo.Models.Common;

namespace PrivoRo.BusinessLayer.OffenceData
{
    public class OffenceDataBL
    {
        private OffenceDataDAL _OffenceDataDAL;

        public OffenceDataBL()
        {
            _OffenceDataDAL = new OffenceDataDAL();
        }

        public CommonServiceResponse<bool> ReportData(BlockDataViewModel _Request, long UserId, string IPAddress)
        {
            return _OffenceDataDAL.ReportData(_Request, UserId, IPAddress);
        }
    }
}
