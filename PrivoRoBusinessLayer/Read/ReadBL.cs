/*
 * Forwards article requests (paged lists and searches, details, add, update, delete, publishing
 * and favourites) to one ReadDAL made in the constructor. Paged requests and full article models
 * go through as they are. A ModuleIdRequestModel is first cut down to its long id by ModuleIdOf,
 * so the DAL never sees the wrapper. Each response comes back from the DAL unchanged.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Read;
using PrivoRo.Models.Common;
using PrivoRo.Models.Read;

namespace PrivoRo.BusinessLayer.Read
{
    /// <summary>
    /// Articles. Where the service hands in a ModuleIdRequestModel, its ModuleId is the article id
    /// (or, for RemoveArticleFromFavoriteList, the favourite entry id) that the DAL takes.
    /// </summary>
    public class ReadBL
    {
        /// <summary>
        /// One DAL per ReadBL, and no other state is kept between calls.
        /// </summary>
        private ReadDAL _ReadDAL;

        public ReadBL()
        {
            _ReadDAL = new ReadDAL();
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // The paging filter, with its string value, is passed whole, and the paged container
            // comes back from the DAL.
            return _ReadDAL.GetArticleList(_Request, UserId);
        }

        public CommonServiceResponse<ReadDetailViewModel> GetArticleDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // Reduced to the id by ModuleIdOf, so a missing body asks the DAL for article 0.
            return _ReadDAL.GetArticleDetail(ModuleIdOf(_Request), UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetArticleListBySearch(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _ReadDAL.GetArticleListBySearch(_Request, UserId);
        }

        public CommonServiceResponse<ReadDetailViewModel> GetLastVisitArticleDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // Same id reduction as GetArticleDetail, with the caller's UserId handed on alongside.
            return _ReadDAL.GetLastVisitArticleDetail(ModuleIdOf(_Request), UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _ReadDAL.GetUserArticleList(_Request, UserId);
        }

        public CommonServiceResponse<ModuleIdRequestModel> AddNewArticle(ReadDetailViewModel _Request, long UserId, string IPAddress)
        {
            // The whole article model goes through, not an id, and the answer is a
            // ModuleIdRequestModel rather than a bare id.
            return _ReadDAL.AddNewArticle(_Request, UserId, IPAddress);
        }

        public CommonServiceResponse<ReadDetailViewModel> GetManageArticleDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // Reads by id through ModuleIdOf, as GetArticleDetail does, but through the DAL's
            // manage query.
            return _ReadDAL.GetManageArticleDetail(ModuleIdOf(_Request), UserId);
        }

        public CommonServiceResponse<bool> UpdateArticleDetail(ReadDetailViewModel _Request, long UserId)
        {
            return _ReadDAL.UpdateArticleDetail(_Request, UserId);
        }

        public CommonServiceResponse<bool> DeleteArticle(ModuleIdRequestModel _Request, long UserId)
        {
            return _ReadDAL.DeleteArticle(ModuleIdOf(_Request), UserId);
        }

        public CommonServiceResponse<bool> MakeArticlePublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            // The publish request is passed whole rather than reduced to an id.
            return _ReadDAL.MakeArticlePublishUnPublish(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserFavoriteArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _ReadDAL.GetUserFavoriteArticleList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetSearchFavoriteArticleList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _ReadDAL.GetSearchFavoriteArticleList(_Request, UserId);
        }

        public CommonServiceResponse<long> AddArticleInFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            // Same id reduction as above, and the IP address is handed on with the user id.
            return _ReadDAL.AddArticleInFavoriteList(ModuleIdOf(_Request), UserId, IPAddress);
        }

        /// <summary>
        /// ModuleId here is the favourite entry id that AddArticleInFavoriteList returned.
        /// </summary>
        public CommonServiceResponse<bool> RemoveArticleFromFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            return _ReadDAL.RemoveArticleFromFavoriteList(ModuleIdOf(_Request), UserId, IPAddress);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<ReadDetailViewModel>>> GetUserArticleList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            // Paged like GetUserArticleList but through the DAL's redeem-beat query.
            return _ReadDAL.GetUserArticleList_RedeemBeat(_Request, UserId);
        }

        /// <summary>
        /// A request without a body names no article (0), which the procedures find nothing for.
        /// </summary>
        private static long ModuleIdOf(ModuleIdRequestModel _Request)
        {
            // Example: a body with ModuleId 57 yields 57, and a null body yields 0 without any
            // property being read.
            return _Request != null ? _Request.ModuleId : 0;
        }
    }
}
