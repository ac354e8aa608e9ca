/*
 * Records a user's report against a module item by calling one stored procedure with the module
 * type, item id, owner id and caller IP address. A ReportId output above zero means the report was
 * stored and yields true. Otherwise the procedure's own error code and text go to the caller, and
 * a caught exception gives code 101.
 */
using System;
using PrivoRo.Models;
using PrivoRo.Models.Common;
using PrivoRo.Utilities;
using NLog;

namespace PrivoRo.DataAccessLayer.OffenceData
{
    public class OffenceDataDAL
    {
        /// <summary>
        /// Created in the constructor; each instance owns its own context.
        /// </summary>
        private DataModel.PrivoRoEntities _dbContext;

        public OffenceDataDAL()
        {
            _dbContext = new DataModel.PrivoRoEntities();
        }

        public PrivoRo.Models.Common.CommonServiceResponse<bool> ReportData(BlockDataViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: ReportData function called.");
            PrivoRo.Models.Common.CommonServiceResponse<bool> serObj = new Models.Common.CommonServiceResponse<bool>();

            try
            {
                System.Data.Entity.Core.Objects.ObjectParameter ReportId = new System.Data.Entity.Core.Objects.ObjectParameter("ReportId", typeof(Int64));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                System.Data.Entity.Core.Objects.ObjectParameter ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                _dbContext.USP_InsertReportData(UserId, (int)_Request.ModuleType, _Request.ModuleId, _Request.ModuleOwnerId, IPAddress,
                                            ReportId, ErrorCode, ErrorText);

                // ReportId doubles as the success flag: a value of 0 or less takes the branch that
                // relays the procedure's error outputs.
                if (Convert.ToInt64(ReportId.Value) > 0)
                {
                    serObj.Result = 1;
                    serObj.Result_value = true;
                }
                else
                {
                    serObj.Result = 0;
                    serObj.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);

                serObj.Result = 0;
                serObj.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in report the data." };
            }
            return serObj;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
