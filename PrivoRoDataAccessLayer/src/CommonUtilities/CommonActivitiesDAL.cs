/*
 * Runs two stored procedures through one Entity Framework context, one that sets a module's
 * publish flag and one that deletes a module, and turns each outcome into a
 * CommonServiceResponse<bool>. When a procedure reports failure, both methods copy ErrorCode and
 * ErrorText from its output parameters into Error_value. When an exception is thrown, they log it
 * and return the fixed code 101 instead. Result 1 with Result_value true means success, and Result
 * 0 means failure.
 */
using PrivoRo.Models.Common;
using System;
using System.Data.Entity.Core.Objects;

namespace PrivoRo.DataAccessLayer.CommonUtilities
{
    public class CommonActivitiesDAL
    {
        /// <summary>
        /// Created once in the constructor and shared by both methods for the lifetime of the
        /// instance.
        /// </summary>
        private DataModel.PrivoRoEntities _dbContext;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public CommonActivitiesDAL()
        {
            _dbContext = new DataModel.PrivoRoEntities();
        }

        /// <summary>
        /// Publish equal to 1 becomes true; any other value, such as 0 or 2, becomes false.
        /// </summary>
        public CommonServiceResponse<bool> UpdatePublishUnPublishDetail(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdatePublishUnPublishDetail function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                bool PublishStatus = false;

                if (_Request.Publish == 1)
                {
                    PublishStatus = true;
                }

                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Success is judged by the call's return value, the rows-affected count, rather
                // than by an output parameter, so 0 or less takes the error branch.
                int addResult = _dbContext.USP_UpdateModulePublishDetail(UserId, (int)_Request.Module, _Request.ModuleId, PublishStatus, ErrorCode, ErrorText);

                if (addResult > 0)
                {
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }

            }
            catch (Exception ex)
            {
                // Any exception ends here, including one raised while converting output values;
                // the caller gets only code 101, and the exception itself goes only to the log.
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating publish info."
                };
                logger.Error(ex);
            }
            return response;
        }

        /// <summary>
        /// Unlike the publish method, success here comes from the Result output parameter, and the
        /// call's return value is ignored.
        /// </summary>
        public CommonServiceResponse<bool> DeleteModuleDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteModuleDetail function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();

            try
            {
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                _dbContext.USP_DeleteModuleDetail(UserId, (int)_Request.Module, _Request.ModuleId, Result, ErrorCode, ErrorText);

                // Convert.ToInt32 maps a null Result to 0, so a missing value counts as failure
                // just like 0 or a negative number.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting the module."
                };
                logger.Error(ex);
            }
            return response;
        }
    }
}
