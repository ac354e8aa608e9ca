/*
 * Exercises the beats service end to end: members pay each other, redeem beats to promote an item
 * they own, read passbook totals and paged history, and receive and mark notifications. Each test
 * signs in fresh members through the shared Accounts helpers, so every expected balance can be
 * traced from the starting figure in the class summary. The private helpers wrap service calls
 * with a member's token. Payments made through them also create the notifications the later tests
 * read. Results are read back through other service calls, so the assertions pin the behaviour a
 * client sees.
 */
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Notification;
using PrivoRo.Models.Read;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Beats (every member starts with the 100 sign-up beats of the earn master) and notifications.
    /// </summary>
    public class BeatsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own service object,
        /// which is also handed to Accounts.SignedIn to create the members.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Pays from the token's member to ToUserId. On success Result_value carries the payer's
        /// remaining balance, for example 100 − 12.5 = 87.5 in the first test.
        /// </summary>
        private CommonServiceResponse<float> Pay(string Token, long ToUserId, float Beats)
        {
            return _Service.PayBeats(With(Token, new BeatsExchangeViewModel { PayToUserId = ToUserId, Beats = Beats }));
        }

        /// <summary>
        /// Always reads page 1. UnseenOnly true leaves out notifications already marked seen. Only
        /// the paged container is returned, so callers check TotalRecords and SearchResult.
        /// </summary>
        private CommonPagingResultContainer<List<NotificationViewModel>> Notifications(string Token, bool UnseenOnly)
        {
            return _Service.GetNotificationList(With(Token, new CommonPagingFilterRequest<NotificationRequestViewModel>
            { PageIndex = 1, Filter = new NotificationRequestViewModel { UnseenOnly = UnseenOnly } })).Result_value;
        }

        [Fact]
        public void PayBeatsMovesBeatsAndBothPassbooksShowIt()
        {
            var _Payer = Accounts.SignedIn(_Service);
            var _Payee = Accounts.SignedIn(_Service);

            CommonServiceResponse<float> _Paid = Pay(_Payer.Token, _Payee.UserId, 12.5f);
            BeatsPassbookFrontViewModel _PayerBook = _Service.GetBeatPassbookFrontDetail(With(_Payer.Token, "")).Result_value;
            BeatsPassbookFrontViewModel _PayeeBook = _Service.GetBeatPassbookFrontDetail(With(_Payee.Token, "")).Result_value;

            // Result 1 marks an accepted payment.
            Assert.Equal(1, _Paid.Result);
            Assert.Equal(87.5f, _Paid.Result_value);
            // Spending does not lower TotalEarnedBeats: the payer still shows the 100 he earned,
            // and the 12.5 is counted separately as spent.
            Assert.Equal(100f, _PayerBook.TotalEarnedBeats);
            Assert.Equal(12.5f, _PayerBook.TotalSpendBeats);
            Assert.Equal(12.5f, _PayerBook.SpendBeatsList.SearchResult.Single().Beats);
            Assert.Equal(112.5f, _PayeeBook.TotalEarnedBeats);
            Assert.Equal(0f, _PayeeBook.TotalSpendBeats);
            // The payee's earned list is newest first, so the 12.5 payment comes before the 100
            // sign-up credit, which carries the module name Sign Up.
            Assert.Equal(new[] { 12.5f, 100f }, _PayeeBook.EarnedBeatsList.SearchResult.Select(b => b.Beats));
            Assert.Equal("Sign Up", _PayeeBook.EarnedBeatsList.SearchResult.Last().ModuleName);
        }

        [Fact]
        public void PaymentsTheBalanceOrRulesDoNotAllowAreRefused()
        {
            var _Payer = Accounts.SignedIn(_Service);
            var _Payee = Accounts.SignedIn(_Service);

            // Each refused call leaves the balance at 100, so these checks do not depend on one
            // another. 100.5 exceeds the balance (111), zero is refused (112), paying oneself
            // gives 113 and an unknown payee id gives 104.
            Assert.Equal(111, Pay(_Payer.Token, _Payee.UserId, 100.5f).Error_value.ErrorCode);
            Assert.Equal(112, Pay(_Payer.Token, _Payee.UserId, 0f).Error_value.ErrorCode);
            Assert.Equal(113, Pay(_Payer.Token, _Payer.UserId, 1f).Error_value.ErrorCode);
            Assert.Equal(104, Pay(_Payer.Token, -1, 1f).Error_value.ErrorCode);
            // Paying exactly the whole balance is accepted and leaves 0, while 100.5 was refused.
            // After that, even 0.01 is refused with 111.
            Assert.Equal(0f, Pay(_Payer.Token, _Payee.UserId, 100f).Result_value);
            Assert.Equal(111, Pay(_Payer.Token, _Payee.UserId, 0.01f).Error_value.ErrorCode);
            // Only the one accepted payment of 100 counts as spent. The refused attempts leave no
            // spent total behind.
            Assert.Equal(100f, _Service.GetBeatPassbookFrontDetail(With(_Payer.Token, "")).Result_value.TotalSpendBeats);
        }

        /// <summary>
        /// Creates an article for the member and returns its ModuleId, which is used both as the
        /// item to promote and as an id to read.
        /// </summary>
        private long NewArticle(string Token)
        {
            return _Service.AddNewArticle(With(Token, new ReadDetailViewModel { ArticleTitle = "Promoted", Description = "Text" })).Result_value.ModuleId;
        }

        /// <summary>
        /// The notice of a promotion goes to the members who follow the item's module (here: read
        /// an article), not to everyone.
        /// </summary>
        [Fact]
        public void RedeemBeatsPromotesOnlyTheMembersOwnItemWithinTheBalance()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Reader = Accounts.SignedIn(_Service);
            var _Bystander = Accounts.SignedIn(_Service);
            long _ArticleId = NewArticle(_Owner.Token);
            // The reader opens an article of his own. The bystander reads nothing and is later
            // expected to have no notice at all.
            _Service.GetArticleDetail(With(_Reader.Token, new ModuleIdRequestModel { ModuleId = NewArticle(_Reader.Token) }));
            // Offer 2 costs 30 beats, as the first redeem takes the owner's balance from 100 to
            // 70.
            RedeemBeatRequestModel _Promote = new RedeemBeatRequestModel { RedeemBeatMasterId = 2, ItemToPromote = _ArticleId.ToString() };

            CommonServiceResponse<float> _Redeemed = _Service.RedeemBeats(With(_Owner.Token, _Promote));
            // The same request from the reader names an article he does not own, so it is refused
            // with 103.
            CommonServiceResponse<float> _NotHis = _Service.RedeemBeats(With(_Reader.Token, _Promote));
            // Fetched after a single successful promotion, so the reader has exactly one notice.
            NotificationViewModel _Notice = Notifications(_Reader.Token, false).SearchResult.Single();
            // Filter 1 selects spent entries. The owner has only this promotion's 30 beats,
            // labelled with the module name Article.
            BeatsPassbookViewModel _Spent = _Service.GetBeatPassbookDetail(With(_Owner.Token, new CommonPagingFilterRequest<int> { PageIndex = 1, Filter = 1 })).Result_value.SearchResult.Single();

            Assert.Equal(1, _Redeemed.Result);
            Assert.Equal(70f, _Redeemed.Result_value);
            Assert.Equal(103, _NotHis.Error_value.ErrorCode);
            Assert.Equal(_ArticleId, _Notice.ModuleId);
            Assert.Equal((int)CMModules.Article, _Notice.ModuleType);
            Assert.Equal(0, Notifications(_Bystander.Token, false).TotalRecords);
            Assert.Equal(_Owner.UserId, _Notice.FromUserId);
            Assert.Equal(30f, _Spent.Beats);
            Assert.Equal("Article", _Spent.ModuleName);
            // Repeating the promotion charges 30 each time: 70 → 40 succeeds, 40 → 10 returns 10,
            // and a fourth try with 10 left is refused with 111. An unknown offer id 99 is refused
            // with 103, the same code as an item the member does not own.
            Assert.Equal(1, _Service.RedeemBeats(With(_Owner.Token, _Promote)).Result);
            Assert.Equal(10f, _Service.RedeemBeats(With(_Owner.Token, _Promote)).Result_value);
            Assert.Equal(111, _Service.RedeemBeats(With(_Owner.Token, _Promote)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.RedeemBeats(With(_Owner.Token, new RedeemBeatRequestModel { RedeemBeatMasterId = 99, ItemToPromote = _ArticleId.ToString() })).Error_value.ErrorCode);
        }

        [Fact]
        public void GetBeatPassbookDetailPagesByTenAndFiltersByType()
        {
            var _Payer = Accounts.SignedIn(_Service);
            var _Payee = Accounts.SignedIn(_Service);
            // Pays 1, 2, … 11 beats, 66 in all. That stays within the payer's 100, so all eleven
            // payments succeed.
            for (int i = 1; i <= 11; i++)
            {
                Pay(_Payer.Token, _Payee.UserId, i);
            }

            // Filter 2 selects earned entries. The payee has 11 payments plus the sign-up credit,
            // so 12 records in pages of 10.
            var _Earned1 = _Service.GetBeatPassbookDetail(With(_Payee.Token, new CommonPagingFilterRequest<int> { PageIndex = 1, Filter = 2 })).Result_value;
            var _Earned2 = _Service.GetBeatPassbookDetail(With(_Payee.Token, new CommonPagingFilterRequest<int> { PageIndex = 2, Filter = 2 })).Result_value;
            var _Spent = _Service.GetBeatPassbookDetail(With(_Payee.Token, new CommonPagingFilterRequest<int> { PageIndex = 1, Filter = 1 })).Result_value;

            Assert.Equal(12, _Earned1.TotalRecords);
            Assert.Equal(10, _Earned1.RecordsPerPage);
            // Page 1 holds the ten newest payments, 11 down to 2. Page 2 holds the payment of 1
            // and then the oldest entry, the 100 sign-up credit.
            Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => (float)i), _Earned1.SearchResult.Select(b => b.Beats));
            Assert.Equal(new[] { 1f, 100f }, _Earned2.SearchResult.Select(b => b.Beats));
            // The payee only received beats, so his spent list is empty.
            Assert.Equal(0, _Spent.TotalRecords);
            Assert.Empty(_Spent.SearchResult);
        }

        [Fact]
        public void MarkingANotificationSeenChangesTheListForItsRecipientOnly()
        {
            var _Payer = Accounts.SignedIn(_Service);
            var _Payee = Accounts.SignedIn(_Service);
            // Two payments give the payee two unseen notifications, with the 7-beat one newest.
            Pay(_Payer.Token, _Payee.UserId, 5f);
            Pay(_Payer.Token, _Payee.UserId, 7f);

            var _Before = Notifications(_Payee.Token, true);
            NotificationViewModel _Latest = _Before.SearchResult.First();
            // The payer tries to mark the payee's notification. Result 0 is expected, and the
            // unseen count later falls only by the payee's own marking.
            CommonServiceResponse<bool> _ByOther = _Service.UpdateNotificationMessageSeen(With(_Payer.Token, new NotificationSeenRequestViewModel { NotificationToId = _Latest.NotificationToId }));
            CommonServiceResponse<bool> _Seen = _Service.UpdateNotificationMessageSeen(With(_Payee.Token, new NotificationSeenRequestViewModel { NotificationToId = _Latest.NotificationToId }));
            var _Unseen = Notifications(_Payee.Token, true);
            var _All = Notifications(_Payee.Token, false);

            Assert.Equal(2, _Before.TotalRecords);
            Assert.Equal("Test paid you 7 beats.", _Latest.Message);
            Assert.Equal(_Payer.UserId, _Latest.FromUserId);
            Assert.Equal(0, _ByOther.Result);
            Assert.Equal(1, _Seen.Result);
            Assert.True(_Seen.Result_value);
            Assert.Equal(1, _Unseen.TotalRecords);
            Assert.Equal("Test paid you 5 beats.", _Unseen.SearchResult.Single().Message);
            // The full list stays newest first, so the seen 7-beat notice comes before the unseen
            // 5-beat one.
            Assert.Equal(new[] { true, false }, _All.SearchResult.Select(n => n.IsSeen));
            // Marking an already seen notification again still reports success.
            Assert.Equal(1, _Service.UpdateNotificationMessageSeen(With(_Payee.Token, new NotificationSeenRequestViewModel { NotificationToId = _Latest.NotificationToId })).Result);
        }

        [Fact]
        public void RedeemBeatsPromotesOnlyPublishedSpacesAndEquipment()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // The helpers of the space and for-sale test classes create both items with this
            // member's token.
            long _SpaceId = new SpaceTests().NewSpace(_Owner.Token, "Room", 1m, 1m).SpaceId;
            long _EquipmentId = new ForSaleTests().NewEquipment(_Owner.Token, "Amp").EquipmentId;
            System.Func<int, long, CommonServiceResponse<float>> _Redeem = (Offer, Id) => _Service.RedeemBeats(With(_Owner.Token, new RedeemBeatRequestModel { RedeemBeatMasterId = Offer, ItemToPromote = Id.ToString() }));

            // Offer 3 on the space costs 50 (100 → 50) and offer 6 on the equipment costs 20 (50 →
            // 30).
            Assert.Equal(50f, _Redeem(3, _SpaceId).Result_value);
            Assert.Equal(20f, _Redeem(6, _EquipmentId).Result_value);
            // Publish 0 unpublishes both items.
            _Service.MakeSpacePublishUnPublish(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _SpaceId, Publish = 0 }));
            _Service.UpdateEquipmentPublishDetail(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _EquipmentId, Publish = 0 }));
            // With 30 left, offer 3 (50) could not be afforded, yet 103 is expected, so the item
            // is checked before the balance. Offer 6 (20) is affordable and is refused only
            // because the equipment is unpublished.
            Assert.Equal(103, _Redeem(3, _SpaceId).Error_value.ErrorCode);
            Assert.Equal(103, _Redeem(6, _EquipmentId).Error_value.ErrorCode);
        }
    }
}
