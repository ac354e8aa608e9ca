/*
 * Wraps four rating stored procedures (add, update, delete and a paged list) behind methods that
 * each return a CommonServiceResponse whose Result is 1 on success and 0 on failure. Each method
 * calls one procedure through the shared entity context. It then reads output values from
 * ObjectParameter objects after the call and maps them into either Result_value or Error_value.
 * Exceptions raised inside each try block are logged through the static NLog logger and turned
 * into error code 101 with a fixed message, so callers receive a response object instead.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.Rating;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;

namespace PrivoRo.DataAccessLayer.CommonUtilities
{
    public class RatingDAL
    {
        /// <summary>
        /// Created once in the constructor and shared by all four methods for the lifetime of this
        /// instance.
        /// </summary>
        private PrivoRoEntities _dbContext;
        public RatingDAL()
        {
            _dbContext = new PrivoRoEntities();
        }
        /// <summary>
        /// Success depends only on the RatingId output being positive. For example, RatingId 42
        /// with AvgRating 3.5 gives Result 1 and copies both values, while RatingId 0 gives Result
        /// 0 with the procedure's own ErrorCode and ErrorText.
        /// </summary>
        public CommonServiceResponse<RatingResultViewModel> AddModuleRating(RatingViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddModuleRating function called.");
            CommonServiceResponse<RatingResultViewModel> response = new CommonServiceResponse<RatingResultViewModel>();
            try
            {
                ObjectParameter ratingObjParam = new ObjectParameter("RatingId", typeof(long));
                ObjectParameter errorCodeObjectParameter = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorTextObjectParameter = new ObjectParameter("ErrorText", typeof(string));
                ObjectParameter avgRatingObjParam = new ObjectParameter("AvgRating", typeof(float));

                // The Module enum is passed as its integer value because the procedure takes a
                // numeric module code.
                _dbContext.USP_AddRating((int)_Request.Module, _Request.ModuleId, _Request.OwnerId, UserId, _Request.Rating, _Request.RatingTitle, _Request.RatingDescription, IPAddress, ratingObjParam, avgRatingObjParam, errorCodeObjectParameter, errorTextObjectParameter);

                // A null output converts to 0 here and so falls into the failure branch.
                if (System.Convert.ToInt64(ratingObjParam.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = new RatingResultViewModel();
                    response.Result_value.RatingId = System.Convert.ToInt64(ratingObjParam.Value);
                    response.Result_value.AvgRating = (float)System.Convert.ToDouble(avgRatingObjParam.Value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = System.Convert.ToInt32(errorCodeObjectParameter.Value),
                        ErrorText = System.Convert.ToString(errorTextObjectParameter.Value)
                    };
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding rating."
                };
            }
            return response;
        }

        /// <summary>
        /// Unlike add and delete, success is judged by the procedure's return value, not by an
        /// output parameter. No error outputs exist, so any failure reports the fixed code 101.
        /// </summary>
        public CommonServiceResponse<RatingResultViewModel> UpdateModuleRating(RatingViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateModuleRating function called.");
            CommonServiceResponse<RatingResultViewModel> response = new CommonServiceResponse<RatingResultViewModel>();
            try
            {
                ObjectParameter avgRatingObjParam = new ObjectParameter("AvgRating", typeof(float));                

                // The return value is converted to int and must be greater than 0. AvgRating is
                // only read after this call has completed.
                if(System.Convert.ToInt32(_dbContext.USP_UpdateRating(_Request.RatingId, (int)_Request.Module, _Request.ModuleId, UserId, _Request.Rating, _Request.RatingTitle, _Request.RatingDescription, avgRatingObjParam)) > 0)
                {
                    response.Result = 1;
                    response.Result_value = new RatingResultViewModel();
                    response.Result_value.AvgRating = (float)System.Convert.ToDouble(avgRatingObjParam.Value);
                    // The procedure gives back no id, so the request's RatingId is echoed to the
                    // caller.
                    response.Result_value.RatingId = _Request.RatingId;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in updating rating."
                    };
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating rating."
                };
            }
            return response;
        }

        /// <summary>
        /// On failure Result_value is never assigned and keeps its default of false. Only a
        /// positive Result output sets it to true.
        /// </summary>
        public CommonServiceResponse<bool> DeleteModuleRating(RatingViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteRating function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter objResult = new ObjectParameter("Result", typeof(long));                
                ObjectParameter errorCodeObjectParameter = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter errorTextObjectParameter = new ObjectParameter("ErrorText", typeof(string));

                // The module code and rating id identify the row, and UserId is passed so the
                // procedure can decide whether the delete is allowed. A refusal comes back through
                // the error outputs.
                _dbContext.USP_DeleteRating((int)_Request.Module, _Request.RatingId, UserId, objResult, errorCodeObjectParameter, errorTextObjectParameter);
                
                if (System.Convert.ToInt64(objResult.Value) > 0)
                {
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = System.Convert.ToInt32(errorCodeObjectParameter.Value),
                        ErrorText = System.Convert.ToString(errorTextObjectParameter.Value)
                    };
                }
            }
            catch(System.Exception ex)
            {
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting rating."
                };
            }            
            return response;
        }
        /// <summary>
        /// Only PageIndex comes from the caller. PageSize is an output, so the page size is chosen
        /// by the procedure and reported back in RecordsPerPage.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> GetModuleRatingList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetModuleRatingList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>>();
            try
            {
                List<AdvancedRatingViewModel> lstRatingList = new List<AdvancedRatingViewModel>();

                ObjectParameter totalRecords = new ObjectParameter("TotalRecords", typeof(int));
                ObjectParameter pageSize = new ObjectParameter("PageSize", typeof(int));

                // The UserId argument is the calling user, not a filter taken from the request.
                ObjectResult<USP_GetRatingList_Result> objRating =
                    _dbContext.USP_GetRatingList((int)_Request.Filter.Module, _Request.Filter.ModuleId, UserId, _Request.PageIndex, pageSize, totalRecords);

                // Zero rows still give a non-null result, which yields Result 1 with an empty
                // SearchResult and TotalRecords from the procedure. Error 111 is returned only
                // when the call produces no result object at all.
                if(objRating != null)
                {
                    // An ObjectResult can be enumerated only once, so each row is copied into a
                    // view model during this single pass.
                    foreach(var item in objRating)
                    {
                        AdvancedRatingViewModel objRatingModel = new AdvancedRatingViewModel();
                        objRatingModel.RatingId = item.RatingId;
                        objRatingModel.Rating = item.Rating;
                        objRatingModel.RatingTitle = System.Convert.ToString(item.RatingTitle);
                        objRatingModel.RatingDescription = System.Convert.ToString(item.RatingDescription);
                        // The Convert calls turn nullable or null column values into 0 or an empty
                        // string, instead of leaving nulls in the view model.
                        objRatingModel.UserId = System.Convert.ToInt64(item.UserId);
                        objRatingModel.UserName = System.Convert.ToString(item.UserName);
                        objRatingModel.ProfilePic = System.Convert.ToString(item.ProfilePicURL);
                        objRatingModel.ProfilePic_T = System.Convert.ToString(item.ThumbnailProfilePicURL);
                        // No column supplies this size variant, so it is always set to an empty
                        // string.
                        objRatingModel.ProfilePic_S = string.Empty;
                        objRatingModel.OwnerId = item.OwnerId;
                        objRatingModel.CreatedDate = item.CreatedDate;
                        objRatingModel.ModifiedDate = item.ModifiedDate;
                        
                        lstRatingList.Add(objRatingModel);
                    }
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<AdvancedRatingViewModel>>();
                    response.Result_value.PageIndex = _Request.PageIndex;
                    // Output parameters of a procedure that returns rows are filled only after its
                    // reader has been consumed. These reads must therefore stay after the foreach,
                    // or PageSize and TotalRecords would not yet hold the procedure's values.
                    response.Result_value.RecordsPerPage = System.Convert.ToInt32(pageSize.Value);
                    response.Result_value.SearchResult = lstRatingList;
                    response.Result_value.TotalRecords = System.Convert.ToInt32(totalRecords.Value);
                }
                else
                {
                    //common no data error with code 111
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(System.Exception ex)
            {
                // Any failure while calling the procedure, enumerating rows or converting values
                // ends here with code 101, which replaces any partly built result.
                logger.Error(ex);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting rating list."
                };
            }            
            return response;
        }
        /// <summary>
        /// Static, so every RatingDAL instance writes to the same class logger. Info entries trace
        /// each call and Error entries record caught exceptions.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
