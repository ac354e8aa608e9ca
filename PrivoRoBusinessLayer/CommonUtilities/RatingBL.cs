/*
 * Ratings on modules: each method forwards to the RatingDAL built in the constructor and returns
 * its response as is.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.CommonUtilities;
using PrivoRo.Models.Common;
using PrivoRo.Models.Rating;

namespace PrivoRo.BusinessLayer.CommonUtilities
{
    public class RatingBL
    {
        private RatingDAL _RatingDAL;

        public RatingBL()
        {
            _RatingDAL = new RatingDAL();
        }

        /// <summary>
        /// Adding and updating both answer with a RatingResultViewModel; only adding passes the
        /// caller's IPAddress.
        /// </summary>
        public CommonServiceResponse<RatingResultViewModel> AddModuleRating(RatingViewModel _Request, long UserId, string IPAddress)
        {
            return _RatingDAL.AddModuleRating(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<RatingResultViewModel> UpdateModuleRating(RatingViewModel _Request, long UserId)
        {
            return _RatingDAL.UpdateModuleRating(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteModuleRating(RatingViewModel _Request, long UserId)
        {
            return _RatingDAL.DeleteModuleRating(_Request, UserId);
        }

        /// <summary>
        /// Ratings are listed a page at a time, with the rated module named by the filter's
        /// ModuleIdRequestModel.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedRatingViewModel>>> GetModuleRatingList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _RatingDAL.GetModuleRatingList(_Request, UserId);
        }
    }
}
