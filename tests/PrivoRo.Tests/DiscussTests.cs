/*
 * Covers the discussion service. Topics are created and updated from form posts that may carry a
 * picture, then listed, searched, published or hidden, liked, commented on and deleted. Feeds are
 * topics posted under an artist or band profile. Multipart requests come from the Form helper,
 * which takes a file, its name and key/value pairs, and token-wrapped requests come from With.
 * Titles are tagged with a fresh Word where a search must find only the test's own topics. Across
 * the tests, another member's changes are expected to fail with 105, missing items with 103, blank
 * input with 102 and missing filters with 101.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Notification;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class DiscussTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Posts a topic with an optional picture and asserts that the post succeeded, so callers
        /// get back only the new topic id. The detail is always "About " plus the title.
        /// </summary>
        private long NewTopic(string Token, string Title, byte[] File = null)
        {
            CommonServiceResponse<long> _Created = _Service.CreateTopic(Form(File, "pic.png", "AuthenticationToken", Token, "Title", Title, "Detail", "About " + Title));
            Assert.Equal(1, _Created.Result);
            return _Created.Result_value;
        }

        /// <summary>
        /// Posts a comment of CommentType 1 with UserTimeStamp 0. It returns the whole response
        /// because some tests expect the post to fail.
        /// </summary>
        private CommonServiceResponse<TopicCommentViewModel> Comment(string Token, long TopicId, string Text, byte[] File = null)
        {
            return _Service.CreateComment(Form(File, "c.png", "AuthenticationToken", Token, "CommentText", Text, "CommentType", "1", "TopicId", TopicId.ToString(), "UserTimeStamp", "0"));
        }

        /// <summary>
        /// Lists the member's own topics with no filter, on page 1 unless another page is given.
        /// </summary>
        private List<AdvancedTopicViewModel> UserTopics(string Token, int PageIndex = 1)
        {
            return _Service.GetUserTopicList(With(Token, new CommonPagingFilterRequest<string> { PageIndex = PageIndex })).Result_value.SearchResult;
        }

        /// <summary>
        /// Opens a topic by id. ModuleId 0 asks for the topic this member saw last.
        /// </summary>
        private CommonServiceResponse<LastVisitViewModel> Detail(string Token, long TopicId)
        {
            return _Service.GetLastVisitTopicDetail(With(Token, new ModuleIdRequestModel { ModuleId = TopicId }));
        }

        /// <summary>
        /// First page of a text search over the topics the member may see.
        /// </summary>
        private List<AdvancedTopicViewModel> Search(string Token, string Text)
        {
            return _Service.GetSearchFindTopicList(With(Token, new CommonPagingFilterRequest<string> { PageIndex = 1, Filter = Text })).Result_value.SearchResult;
        }

        [Fact]
        public void CreateTopicStoresTheTopicWithItsPicture()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Tuning", new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            // A blank title with an empty detail and no file is refused with 102 and stores
            // nothing, so the member's list below holds a single topic.
            CommonServiceResponse<long> _Empty = _Service.CreateTopic(Form(null, null, "AuthenticationToken", _Owner.Token, "Title", " ", "Detail", ""));

            AdvancedTopicViewModel _Topic = UserTopics(_Owner.Token).Single();
            Assert.Equal(_TopicId, _Topic.TopicId);
            Assert.Equal("Tuning", _Topic.Title);
            Assert.Equal("About Tuning", _Topic.Detail);
            // The uploaded file makes the topic an image whose URL is built on MediaBaseUrl.
            Assert.Equal(MediaType.IMAGE, _Topic.TopicMediaType);
            Assert.False(string.IsNullOrEmpty(_Topic.ImageURL));
            Assert.StartsWith(MediaBaseUrl, _Topic.ImageURL);
            Assert.Equal(0, _Empty.Result);
            Assert.Equal(102, _Empty.Error_value.ErrorCode);
        }

        [Fact]
        public void UserTopicListPagesByTen()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // Eleven topics, titled Topic 0 to Topic 10 in creation order.
            for (int i = 0; i < 11; i++)
            {
                NewTopic(_Owner.Token, "Topic " + i);
            }

            var _First = _Service.GetUserTopicList(With(_Owner.Token, new CommonPagingFilterRequest<string> { PageIndex = 1 })).Result_value;
            var _Second = _Service.GetUserTopicList(With(_Owner.Token, new CommonPagingFilterRequest<string> { PageIndex = 2 })).Result_value;

            Assert.Equal(10, _First.SearchResult.Count);
            // Lists are newest first, so page 1 starts at Topic 10 and the oldest, Topic 0, is
            // alone on page 2.
            Assert.Equal("Topic 10", _First.SearchResult[0].Title);
            Assert.Equal("Topic 0", _Second.SearchResult.Single().Title);
            Assert.Equal(11, _Second.TotalRecords);
            Assert.Equal(10, _Second.RecordsPerPage);
        }

        [Fact]
        public void UpdateTopicChangesOnlyTheOwnersTopic()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Draft", new byte[] { 1, 2, 3 });

            // IsPicChanged 1 without a file removes the picture, so the media type and URL become
            // null.
            CommonServiceResponse<bool> _Updated = _Service.UpdateTopic(Form(null, null, "AuthenticationToken", _Owner.Token, "TopicId", _TopicId.ToString(), "Title", "Final", "Detail", "New text", "IsPicChanged", "1"));
            // The other member's update is refused with 105, and the read below shows it changed
            // nothing.
            CommonServiceResponse<bool> _Refused = _Service.UpdateTopic(Form(null, null, "AuthenticationToken", _Other.Token, "TopicId", _TopicId.ToString(), "Title", "Mine", "Detail", "x", "IsPicChanged", "0"));

            AdvancedTopicViewModel _Topic = Detail(_Owner.Token, _TopicId).Result_value.TopicDetail;
            Assert.True(_Updated.Result_value);
            Assert.Equal("Final", _Topic.Title);
            Assert.Equal("New text", _Topic.Detail);
            Assert.Null(_Topic.TopicMediaType);
            Assert.Null(_Topic.ImageURL);
            Assert.Equal(105, _Refused.Error_value.ErrorCode);
        }

        [Fact]
        public void DeleteTopicRemovesTheOwnersTopic()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Short lived");
            ModuleIdRequestModel _Topic = new ModuleIdRequestModel { ModuleId = _TopicId };

            // The order matters. The stranger is refused first, then the owner deletes, and a
            // second delete finds no topic (103).
            CommonServiceResponse<bool> _Refused = _Service.DeleteTopic(With(_Other.Token, _Topic));
            CommonServiceResponse<bool> _Deleted = _Service.DeleteTopic(With(_Owner.Token, _Topic));
            CommonServiceResponse<bool> _Again = _Service.DeleteTopic(With(_Owner.Token, _Topic));

            Assert.Equal(105, _Refused.Error_value.ErrorCode);
            Assert.True(_Deleted.Result_value);
            Assert.Equal(103, _Again.Error_value.ErrorCode);
            Assert.Empty(UserTopics(_Owner.Token));
            Assert.Equal(103, Detail(_Owner.Token, _TopicId).Error_value.ErrorCode);
        }

        [Fact]
        public void PublishingDecidesWhatFindAndSearchShow()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            // A fresh word makes this topic the only search hit.
            string _Word = Word();
            long _TopicId = NewTopic(_Owner.Token, "Jam " + _Word);
            // Publish 0 hides the topic and 1 shows it again.
            Func<int, MakePublishUnPublishRequest> _Publish = p => new MakePublishUnPublishRequest { ModuleId = _TopicId, Module = CMModules.Discuss, Publish = p };
            // True when the topic appears on the first page of the other member's find list.
            Func<bool> _InFind = () => _Service.GetFindTopicList(With(_Other.Token, new CommonPagingFilterRequest<int> { PageIndex = 1 })).Result_value.SearchResult.Any(t => t.TopicId == _TopicId);

            Assert.Equal(_TopicId, Search(_Other.Token, _Word).Single().TopicId);
            Assert.True(_InFind());
            // Only the owner can change publishing. The stranger's call returns Result 0.
            Assert.Equal(0, _Service.MakeTopicPublishUnPublish(With(_Other.Token, _Publish(0))).Result);
            Assert.True(_Service.MakeTopicPublishUnPublish(With(_Owner.Token, _Publish(0))).Result_value);
            Assert.Empty(Search(_Other.Token, _Word));
            Assert.False(_InFind());
            // Once hidden, the topic cannot be searched, found or opened by others (103), but the
            // owner's own list still holds it with Publish 0.
            Assert.Equal(103, Detail(_Other.Token, _TopicId).Error_value.ErrorCode);
            Assert.Equal(0, UserTopics(_Owner.Token).Single().Publish);
            Assert.True(_Service.MakeTopicPublishUnPublish(With(_Owner.Token, _Publish(1))).Result_value);
            Assert.Equal(_TopicId, Search(_Other.Token, _Word).Single().TopicId);
        }

        [Fact]
        public void LastVisitReturnsTheTopicSeenLast()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Visitor = Accounts.SignedIn(_Service);
            long _First = NewTopic(_Owner.Token, "First");
            long _Second = NewTopic(_Owner.Token, "Second");
            Comment(_Owner.Token, _Second, "Hello");

            // The visitor opens First and then Second, so Second is the last topic seen and
            // ModuleId 0 returns it along with its comment.
            Detail(_Visitor.Token, _First);
            LastVisitViewModel _Seen = Detail(_Visitor.Token, _Second).Result_value;
            LastVisitViewModel _Last = Detail(_Visitor.Token, 0).Result_value;

            Assert.Equal("Second", _Seen.TopicDetail.Title);
            Assert.Equal("Hello", _Seen.TopicCommentsDetail.SearchResult.Single().CommentText);
            Assert.Equal(_Second, _Last.TopicDetail.TopicId);
            Assert.Equal("Hello", _Last.TopicCommentsDetail.SearchResult.Single().CommentText);
            // The visitor's two reads of Second, one by id and one by 0, give a ViewCount of 2.
            // The owner's own read at the end still shows 2.
            Assert.Equal(2, _Last.TopicDetail.ViewCount);
            Assert.Equal(2, Detail(_Owner.Token, _Second).Result_value.TopicDetail.ViewCount);
        }

        [Fact]
        public void LikesAreCountedOncePerMember()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Likeable");
            // SubModuleId 1 likes and 0 unlikes. Result_value is the topic's like count after the
            // call.
            Func<string, int, CommonServiceResponse<long>> _Like = (t, c) => _Service.MakeTopicLikeUnlike(With(t, new ModuleIdRequestModel { ModuleId = _TopicId, SubModuleId = c }));

            // A repeated like from the same member leaves the count at 1, and a second member
            // raises it to 2. The first member's unlike brings it back to 1, and an unknown topic
            // id gives Result 0.
            Assert.Equal(1, _Like(_Fan.Token, 1).Result_value);
            Assert.Equal(1, _Like(_Fan.Token, 1).Result_value);
            Assert.Equal(2, _Like(_Other.Token, 1).Result_value);
            Assert.Equal(1, _Like(_Fan.Token, 0).Result_value);
            Assert.Equal(1, UserTopics(_Owner.Token).Single().LikeCount);
            Assert.Equal(0, _Service.MakeTopicLikeUnlike(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = -1, SubModuleId = 1 })).Result);
        }

        [Fact]
        public void CommentReachesTheTopicAndNotifiesItsOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Open mic");

            // Surrounding spaces are trimmed, and the characters <, & and the quotes are kept as
            // typed.
            CommonServiceResponse<TopicCommentViewModel> _Comment = Comment(_Fan.Token, _TopicId, " a<b & 'c' ");
            Comment(_Owner.Token, _TopicId, "Thanks", new byte[] { 1 });

            // Filters on notification type 80. Only the fan's comment notifies the owner; the
            // owner's own comment does not.
            var _Notices = _Service.GetNotificationList(With(_Owner.Token, new CommonPagingFilterRequest<NotificationRequestViewModel> { PageIndex = 1, Filter = new NotificationRequestViewModel { NotificationTypeId = 80 } })).Result_value.SearchResult;
            var _Comments = _Service.GetTopicCommentList(With(_Owner.Token, new CommonPagingFilterRequest<TopicCommentsRequestViewModel> { Filter = new TopicCommentsRequestViewModel { TopicId = _TopicId } })).Result_value;
            AdvancedTopicViewModel _Topic = UserTopics(_Owner.Token).Single();

            Assert.Equal("a<b & 'c'", _Comment.Result_value.CommentText);
            Assert.Equal(_Fan.UserId, _Comment.Result_value.UserId);
            Assert.Equal(_TopicId, _Notices.Single().ModuleId);
            Assert.Equal(_Fan.UserId, _Notices.Single().FromUserId);
            // Comments come newest first, and the owner's comment with a file gets a media URL.
            Assert.Equal(new[] { "Thanks", "a<b & 'c'" }, _Comments.SearchResult.Select(c => c.CommentText));
            Assert.StartsWith(MediaBaseUrl, _Comments.SearchResult[0].MediaURL);
            Assert.Equal(2, _Topic.CommentCount);
            Assert.Equal(new[] { "Thanks", "a<b & 'c'" }, _Topic.LatestComment.Select(c => c.CommentText));
        }

        [Fact]
        public void CommentsNeedAVisibleTopicAndAreDeletedByAuthorOrOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _TopicId = NewTopic(_Owner.Token, "Rules");
            long _First = Comment(_Fan.Token, _TopicId, "one").Result_value.CommentId;
            long _Second = Comment(_Fan.Token, _TopicId, "two").Result_value.CommentId;
            Func<string, long, CommonServiceResponse<bool>> _Delete = (t, c) => _Service.DeleteComment(With(t, new ModuleIdRequestModel { ModuleId = c }));

            // A missing topic gives 103 and a blank comment gives 102.
            Assert.Equal(103, Comment(_Fan.Token, -1, "lost").Error_value.ErrorCode);
            Assert.Equal(102, Comment(_Fan.Token, _TopicId, "   ").Error_value.ErrorCode);
            // The comment's author and the topic's owner may delete a comment, but a third member
            // may not (105). Deleting the same comment twice gives 103, and after both deletions
            // the topic's count is 0.
            Assert.Equal(105, _Delete(_Other.Token, _First).Error_value.ErrorCode);
            Assert.True(_Delete(_Owner.Token, _First).Result_value);
            Assert.True(_Delete(_Fan.Token, _Second).Result_value);
            Assert.Equal(103, _Delete(_Fan.Token, _Second).Error_value.ErrorCode);
            Assert.Equal(0, UserTopics(_Owner.Token).Single().CommentCount);
        }

        [Fact]
        public void CommentListsPageFromAndAfterAComment()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // Gives the owner a profile picture so the comment lists carry a ProfilePicURL.
            _Service.UpdateUserProfilePic(Form(new byte[] { 1, 2 }, "me.png", "authenticationtoken", _Owner.Token));
            long _TopicId = NewTopic(_Owner.Token, "Busy");
            // Twelve comments, c1 to c12. _Ids holds their ids in creation order, so _Ids[9] is
            // c10 and _Ids[4] is c5.
            List<long> _Ids = Enumerable.Range(1, 12).Select(i => Comment(_Owner.Token, _TopicId, "c" + i).Result_value.CommentId).ToList();
            // Builds a page-1 request for this topic starting from comment id c. Here 0 is used
            // for the plain full list.
            Func<long, CommonServiceRequestWithToken<CommonPagingFilterRequest<TopicCommentsRequestViewModel>>> _From = c =>
                With(_Owner.Token, new CommonPagingFilterRequest<TopicCommentsRequestViewModel> { PageIndex = 1, Filter = new TopicCommentsRequestViewModel { TopicId = _TopicId, CommentId = c } });

            // Full list: the ten newest comments, c12 first, out of 12.
            var _Page = _Service.GetTopicCommentList(_From(0)).Result_value;
            // Starting from c10, the latest list returns only newer comments, c12 and c11, with
            // LatestCount 2.
            var _Latest = _Service.GetTopicLatestCommentList(_From(_Ids[9])).Result_value;
            // Starting from c5, the notification list returns c5 and the older ones, c5 down to
            // c1. LatestCount 7 counts the newer c6 to c12, and the notification detail repeats
            // these figures along with the topic.
            var _Notified = _Service.GetTopicCommentListForNotification(_From(_Ids[4])).Result_value;
            LastVisitViewModel _Detail = _Service.GetTopicDetailForNotification(With(_Owner.Token, new ModuleIdRequestModel { ModuleId = _TopicId, SubModuleId = _Ids[4] })).Result_value;

            Assert.Equal(10, _Page.SearchResult.Count);
            Assert.Equal("c12", _Page.SearchResult[0].CommentText);
            Assert.Equal(12, _Page.TotalRecords);
            Assert.Equal(new[] { "c12", "c11" }, _Latest.SearchResult.Select(c => c.CommentText));
            Assert.Equal(2, _Latest.LatestCount);
            Assert.Equal(new[] { "c5", "c4", "c3", "c2", "c1" }, _Notified.SearchResult.Select(c => c.CommentText));
            Assert.Equal(7, _Notified.LatestCount);
            Assert.EndsWith(".png", _Page.SearchResult[0].ProfilePicURL);
            Assert.EndsWith(".png", _Notified.SearchResult[0].ProfilePicURL);
            Assert.Equal("Busy", _Detail.TopicDetail.Title);
            Assert.Equal(7, _Detail.TopicCommentsDetail.LatestCount);
            Assert.Equal(5, _Detail.TopicCommentsDetail.TotalRecords);
            // Without a filter, the latest list is refused with 101.
            Assert.Equal(101, _Service.GetTopicLatestCommentList(With(_Owner.Token, new CommonPagingFilterRequest<TopicCommentsRequestViewModel> { PageIndex = 1 })).Error_value.ErrorCode);
        }

        [Fact]
        public void MyThreadsAreTopicsTheMemberStartedOrCommentedOn()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Member = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _Joined = NewTopic(_Owner.Token, "Joined " + _Word);
            long _Started = NewTopic(_Member.Token, "Started");
            NewTopic(_Owner.Token, "Not mine");
            Comment(_Member.Token, _Joined, "me too");

            // His threads are the topic he started and the one he commented on, not the owner's
            // other topic. Sorting by id makes the check independent of list order.
            var _Threads = _Service.GetMyThreadList(With(_Member.Token, new CommonPagingFilterRequest<int> { PageIndex = 1 })).Result_value;
            // Searching his threads for the word matches only the joined topic's title.
            var _Found = _Service.GetSearchMyThreadList(With(_Member.Token, new CommonPagingFilterRequest<string> { PageIndex = 1, Filter = _Word })).Result_value;

            Assert.Equal(new[] { _Joined, _Started }, _Threads.SearchResult.Select(t => t.TopicId).OrderBy(t => t));
            Assert.Equal(2, _Threads.TotalRecords);
            Assert.Equal(_Joined, _Found.SearchResult.Single().TopicId);
        }

        [Fact]
        public void RedeemBeatTopicsAreTheMembersPublishedTopics()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _Shown = NewTopic(_Owner.Token, "Shown");
            long _Hidden = NewTopic(_Owner.Token, "Hidden");
            _Service.MakeTopicPublishUnPublish(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Hidden, Publish = 0 }));

            // Only the published topic is offered for redeeming beats.
            var _List = _Service.GetUserTopicList_RedeemBeat(With(_Owner.Token, new CommonPagingFilterRequest<string> { PageIndex = 1 })).Result_value;

            Assert.Equal(_Shown, _List.SearchResult.Single().TopicId);
            Assert.Equal(1, _List.TotalRecords);
        }

        [Fact]
        public void FeedsAreCreatedEditedListedAndDeleted()
        {
            var _Artist = Accounts.SignedIn(_Service);
            string _Word = Word();
            // A plain topic with the same word, which must not show up in the feed lists.
            NewTopic(_Artist.Token, "A topic, not a feed " + _Word);
            // TopicId 0 creates a feed. TopicType 4 and TopicMediaType 1 with a file give an image
            // feed.
            CommonServiceResponse<LastVisitViewModel> _Created = _Service.CreateEditFeed(Form(new byte[] { 5, 6, 7 }, "pic.png", "AuthenticationToken", _Artist.Token, "TopicId", "0", "Title", "New song",
                "Detail", "Out now " + _Word, "TopicType", "4", "TopicMediaType", "1", "IsPicChanged", "0"));
            long _FeedId = _Created.Result_value.TopicDetail.TopicId;
            // Editing by the new TopicId with IsPicChanged 1 replaces the title, the text and the
            // picture.
            CommonServiceResponse<LastVisitViewModel> _Edited = _Service.CreateEditFeed(Form(new byte[] { 8 }, "pic.png", "AuthenticationToken", _Artist.Token, "TopicId", _FeedId.ToString(), "Title", "New single",
                "Detail", "Out today " + _Word, "TopicType", "4", "TopicMediaType", "1", "IsPicChanged", "1"));
            // Without a TopicType the post is refused with Result 0.
            CommonServiceResponse<LastVisitViewModel> _Untyped = _Service.CreateEditFeed(Form(null, null, "AuthenticationToken", _Artist.Token, "TopicId", "0", "Title", "?", "Detail", "?", "TopicMediaType", "0", "IsPicChanged", "0"));
            Comment(_Artist.Token, _FeedId, "Nice");
            // Filter for the feed lists: the feed type, SubModuleId 0 and the test's word.
            Func<long, ModuleIdRequestModel> _Feeds = s => new ModuleIdRequestModel { TopicType = TopicType.Feed, SubModuleId = s, SearchText = _Word };

            var _Mine = _Service.GetArtistFeedList(With(_Artist.Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1, Filter = _Feeds(0) })).Result_value.SearchResult;
            var _Found = _Service.GetSearchFeedList(With(_Artist.Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1, Filter = _Feeds(0) })).Result_value.SearchResult;
            LastVisitViewModel _Detail = _Service.GetFeedDetail(With(_Artist.Token, new ModuleIdRequestModel { ModuleId = _FeedId })).Result_value;
            CommonServiceResponse<bool> _Deleted = _Service.DeleteFeed(With(_Artist.Token, new ModuleIdRequestModel { ModuleId = _FeedId }));

            Assert.Equal(MediaType.IMAGE, _Created.Result_value.TopicDetail.TopicMediaType);
            Assert.Equal("New single", _Edited.Result_value.TopicDetail.Title);
            Assert.StartsWith(MediaBaseUrl, _Edited.Result_value.TopicDetail.ImageURL);
            Assert.Equal(0, _Untyped.Result);
            Assert.Equal(_FeedId, _Mine.Single().TopicId);
            Assert.Equal("Out today " + _Word, _Found.Single().Detail);
            Assert.Equal(_FeedId, _Detail.TopicDetail.TopicId);
            // The one comment posted shows as LatestCount 1 in the detail.
            Assert.Equal(1, _Detail.TopicCommentsDetail.LatestCount);
            Assert.True(_Deleted.Result_value);
            // After deletion the feed cannot be opened (103). A feed list without a filter is
            // refused (101).
            Assert.Equal(103, _Service.GetFeedDetail(With(_Artist.Token, new ModuleIdRequestModel { ModuleId = _FeedId })).Error_value.ErrorCode);
            Assert.Equal(101, _Service.GetArtistFeedList(With(_Artist.Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1 })).Error_value.ErrorCode);
        }

        [Fact]
        public void FeedsGoOnlyUnderTheMembersOwnBandOrArtistProfile()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            // The owner creates a band and an artist profile through the helpers of those test
            // classes. Their ids become the ModuleId of a feed.
            string _Band = new BandTests().Add(_Owner.Token, BandTests.Band("Ours")).ToString();
            string _Artist = new PatronageTests().NewArtist(_Owner.Token, "Solo").ToString();
            // Posts a feed with the given TopicId, type and profile id. In these calls type 5 goes
            // with the band id and type 4 with the artist id.
            Func<string, string, string, string, CommonServiceResponse<LastVisitViewModel>> _Feed = (Token, TopicId, Type, ModuleId) => _Service.CreateEditFeed(Form(null, null, "AuthenticationToken", Token, "TopicId", TopicId,
                "Title", "News", "Detail", "Text", "TopicType", Type, "ModuleId", ModuleId, "TopicMediaType", "0", "IsPicChanged", "0"));

            // The other member's posts to the owner's band and artist are refused, while both of
            // the owner's posts succeed.
            var _Feeds = new[] { _Feed(_Other.Token, "0", "5", _Band), _Feed(_Other.Token, "0", "4", _Artist), _Feed(_Owner.Token, "0", "5", _Band), _Feed(_Owner.Token, "0", "4", _Artist) };
            Assert.Equal(new long[] { 0, 0, 1, 1 }, _Feeds.Select(f => f.Result));
            Assert.Equal(105, _Feeds[0].Error_value.ErrorCode);
            // Editing the owner's band feed by its TopicId is also refused for the other member,
            // with 105.
            Assert.Equal(105, _Feed(_Other.Token, _Feeds[2].Result_value.TopicDetail.TopicId.ToString(), "5", _Band).Error_value.ErrorCode);
        }
    }
}
