/*
 * Discussion topics and their comments: every method calls the DiscussDAL made in the constructor
 * and returns its response without change. Most pass the whole request through, but the topic
 * detail, topic delete and comment delete calls read ModuleId from the request and pass only that
 * value. Paged lists use CommonPagingFilterRequest with a filter type that varies by call: int,
 * string, ModuleIdRequestModel or TopicCommentsRequestViewModel.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.Discuss;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;

namespace PrivoRo.BusinessLayer.Discuss
{
    public class DiscussBL
    {
        private DiscussDAL _DiscussDAL;

        public DiscussBL()
        {
            _DiscussDAL = new DiscussDAL();
        }

        /// <summary>
        /// The topic's id is the request's ModuleId.
        /// </summary>
        public CommonServiceResponse<AdvancedTopicViewModel> GetLastVisitTopicDetail(ModuleIdRequestModel _Request, long UserId)
        {
            // A null _Request throws NullReferenceException on this line before any DAL call; the
            // same holds for DeleteTopic and DeleteComment.
            return _DiscussDAL.GetLastVisitTopicDetail(_Request.ModuleId, UserId);
        }

        /// <summary>
        /// The find list's filter is a plain int, passed unread to the DAL; its search variant
        /// below takes a ModuleIdRequestModel instead.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetFindTopicList(CommonPagingFilterRequest<int> _Request, long UserId)
        {
            return _DiscussDAL.GetFindTopicList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchFindTopicList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _DiscussDAL.GetSearchFindTopicList(_Request, UserId);
        }

        /// <summary>
        /// Three comment reads share TopicCommentsRequestViewModel paging and differ only in the
        /// DAL method they reach: the full list, the list for notifications and the latest
        /// comments.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentList(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, long UserId)
        {
            return _DiscussDAL.GetTopicCommentList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicCommentListForNotification(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, long UserId)
        {
            return _DiscussDAL.GetTopicCommentListForNotification(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<TopicCommentViewModel>>> GetTopicLatestCommentList(CommonPagingFilterRequest<TopicCommentsRequestViewModel> _Request, long UserId)
        {
            return _DiscussDAL.GetTopicLatestCommentList(_Request, UserId);
        }

        /// <summary>
        /// The user's topics and the _RedeemBeat variant take the same request and result types.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _DiscussDAL.GetUserTopicList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserTopicList_RedeemBeat(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            return _DiscussDAL.GetUserTopicList_RedeemBeat(_Request, UserId);
        }

        /// <summary>
        /// Topic creation returns a long and, with CreateComment, is one of the two calls here that
        /// forward IPAddress.
        /// </summary>
        public CommonServiceResponse<long> CreateTopic(TopicViewModel _Request, long UserId, string IPAddress)
        {
            return _DiscussDAL.CreateTopic(_Request, UserId, IPAddress);
        }

        /// <summary>
        /// Update reuses TopicViewModel and answers a bool.
        /// </summary>
        public CommonServiceResponse<bool> UpdateTopic(TopicViewModel _Request, long UserId)
        {
            return _DiscussDAL.UpdateTopic(_Request, UserId);
        }

        /// <summary>
        /// The topic's id is the request's ModuleId.
        /// </summary>
        public CommonServiceResponse<bool> DeleteTopic(ModuleIdRequestModel _Request, long UserId)
        {
            return _DiscussDAL.DeleteTopic(_Request.ModuleId, UserId);
        }

        public CommonServiceResponse<bool> MakeTopicPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            return _DiscussDAL.MakeTopicPublishUnPublish(_Request, UserId);
        }

        /// <summary>
        /// The procedure stores the notification for the topic's owner itself; the members read it
        /// through the notification list, so its id is not needed here.
        /// </summary>
        public CommonServiceResponse<TopicCommentViewModel> CreateComment(TopicCommentViewModel _Request, long UserId, int UserTimeStamp, string IPAddress)
        {
            long _NotificationId;
            // UserTimeStamp is passed unread alongside IPAddress; this is the only Discuss call
            // that takes it.
            return _DiscussDAL.CreateComment(_Request, UserId, UserTimeStamp, IPAddress, out _NotificationId);
        }

        /// <summary>
        /// The comment's id is the request's ModuleId.
        /// </summary>
        public CommonServiceResponse<bool> DeleteComment(ModuleIdRequestModel _Request, long UserId)
        {
            return _DiscussDAL.DeleteComment(_Request.ModuleId, UserId);
        }

        /// <summary>
        /// My-thread lists mirror the find lists: an int filter for the plain list and a string one
        /// for the search.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetMyThreadList(CommonPagingFilterRequest<int> _Request, long UserId)
        {
            return _DiscussDAL.GetMyThreadList(_Request, UserId);
        }

        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetSearchMyThreadList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            return _DiscussDAL.GetSearchMyThreadList(_Request, UserId);
        }

        /// <summary>
        /// Returns a long from the DAL, not a bool like the publish toggle above.
        /// </summary>
        public CommonServiceResponse<long> MakeTopicLikeUnlike(ModuleIdRequestModel _Request, long UserId)
        {
            return _DiscussDAL.MakeTopicLikeUnlike(_Request, UserId);
        }
    }
}
