/*
 * Exercises the performance calls of CMService from start to finish. Each test signs members in
 * through Accounts.SignedIn, builds plays with Play and stores them through Add, which publishes
 * by default. It then reads the plays back through the owner's lists, search, line-up, detail and
 * notification calls to check what each viewer sees. xUnit builds a new PlayTests, and so a new
 * CMService, for each test. Searches that see every member's plays are kept apart by placing the
 * plays on a random far day from FarDay. Refusals are checked through the numeric ErrorCode or a
 * Result of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Notification;
using PrivoRo.Models.Play;
using PrivoRo.Models.Rating;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets its own CMService object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Unix seconds taken once when the class is first used, so every test in a run measures
        /// its days from the same instant: Now + 5 * Day lies ahead and Now - 9 * Day lies behind.
        /// </summary>
        private static readonly int Now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Seconds in one day, matching the Unix-second dates the play model carries.
        /// </summary>
        private const int Day = 86400;

        /// <summary>
        /// Wraps a play filter in a token request for the first page, which is PageIndex 1 here.
        /// </summary>
        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<PlayRequestViewModel>> Filter(string Token, PlayRequestViewModel Filter)
        {
            return With(Token, new CommonPagingFilterRequest<PlayRequestViewModel> { PageIndex = 1, Filter = Filter });
        }

        /// <summary>
        /// Builds a play that runs Days days from FirstDay, with DateRangeEnd at the start of the
        /// last day: Days = 1 gives end equal to start, and Days = 3 gives FirstDay + 2 * 86400.
        /// Rates run 10 to 25 so the lowest never exceeds the highest, and StartTime is 20 hours in
        /// seconds.
        /// </summary>
        private static PerformanceViewModel Play(string Title, int FirstDay, int Days = 1)
        {
            return new PerformanceViewModel { Title = Title, Description = "About " + Title, DateRangeStart = FirstDay, DateRangeEnd = FirstDay + (Days - 1) * Day,
                StartTime = 20 * 3600, AdultRateLowest = 10, AdultRateHighest = 25, BookingLink = "http://example.com/tickets" };
        }

        /// <summary>
        /// Adds a play and requires Result 1, which marks success, with Result_value holding the
        /// new PlayId. Unless Publish is false it also publishes the play, since several lists and
        /// searches show only published plays.
        /// </summary>
        private long Add(string Token, PerformanceViewModel Play, bool Publish = true)
        {
            CommonServiceResponse<long> _Added = _Service.AddPerformance(With(Token, Play));
            Assert.Equal(1, _Added.Result);
            if (Publish)
            {
                Assert.True(SetPublish(Token, _Added.Result_value, 1).Result_value);
            }
            return _Added.Result_value;
        }

        /// <summary>
        /// Sends publish 1 or unpublish 0 for the play and returns the whole response, so callers
        /// can check a refusal through Result.
        /// </summary>
        private CommonServiceResponse<bool> SetPublish(string Token, long PlayId, int Publish)
        {
            return _Service.MakePerformancePublishUnPublish(With(Token, new MakePublishUnPublishRequest { ModuleId = PlayId, Module = CMModules.Performance, Publish = Publish }));
        }

        /// <summary>
        /// Reads one play through the detail list filtered by PlayId. SingleOrDefault gives null
        /// when the viewer gets no row back, as after deletion or for another member's draft, and
        /// throws if more than one row comes back.
        /// </summary>
        private AdvancedPerformanceViewModel Detail(string Token, long PlayId)
        {
            return _Service.GetListPerformanceDetail(Filter(Token, new PlayRequestViewModel { PlayId = PlayId })).Result_value.PerformanceList.SearchResult.SingleOrDefault();
        }

        /// <summary>
        /// The published performances on one day far ahead, which only this test uses.
        /// </summary>
        private List<AdvancedPerformanceViewModel> FindOn(string Token, int OnDay, int ModuleType = 0)
        {
            // An empty GeoLocationViewModel goes with the one-day range. In the publishing test
            // ModuleType 0 returned both a paid and a free play, while 4 returned only the free
            // one.
            return _Service.GetFindPerformanceList(Filter(Token, new PlayRequestViewModel { ModuleType = ModuleType, StartDate = OnDay, EndDate = OnDay, Location = new GeoLocationViewModel() }))
                .Result_value.SearchResult;
        }

        /// <summary>
        /// Random is seeded from a new Guid's hash so two quick calls do not share a seed.
        /// Next(400, 3500) gives 400 to 3499 days, placing the day about 1.1 to 9.6 years past Now
        /// and clear of the near dates the other tests use.
        /// </summary>
        private static int FarDay()
        {
            return Now + new Random(Guid.NewGuid().GetHashCode()).Next(400, 3500) * Day;
        }

        /// <summary>
        /// An unpublished play with one empty AdditionalInfo entry must come back from the owner's
        /// own list with the sent fields, the owner's id and name, one AdditionalInfo row and
        /// Publish false. Single also requires that this owner has no other play.
        /// </summary>
        [Fact]
        public void AddedPerformanceIsListedAsTheOwnerSentIt()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // With three days the run ends at Now + 7 * Day, the value the DateRangeEnd check
            // compares against.
            PerformanceViewModel _Play = Play("Hamlet & friends", Now + 5 * Day, 3);
            _Play.AdditionalInfo = new List<AdditionalInfoViewModel> { new AdditionalInfoViewModel() };
            long _PlayId = Add(_Owner.Token, _Play, false);

            AdvancedPerformanceViewModel _Mine = _Service.GetUserPerformanceList(Filter(_Owner.Token, new PlayRequestViewModel())).Result_value.SearchResult.Single();

            Assert.Equal(_PlayId, _Mine.PlayId);
            Assert.Equal("Hamlet & friends", _Mine.Title);
            Assert.Equal("About Hamlet & friends", _Mine.Description);
            Assert.Equal(_Play.DateRangeEnd, _Mine.DateRangeEnd);
            Assert.Equal(25f, _Mine.AdultRateHighest);
            Assert.Equal(_Owner.UserId, _Mine.UserId);
            Assert.Equal("Test", _Mine.OwnerName);
            Assert.Single(_Mine.AdditionalInfo);
            Assert.False(_Mine.Publish);
        }

        /// <summary>
        /// Update replaces the fields of a published play: the two-day run from Now + 9 * Day ends
        /// at Now + 10 * Day, and FreeEvent becomes 1. Publish stays true although Play sets no
        /// publish state in the update.
        /// </summary>
        [Fact]
        public void UpdatedPerformanceKeepsTheNewValues()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("Draft", Now + 5 * Day));
            PerformanceViewModel _Changed = Play("Final title", Now + 9 * Day, 2);
            _Changed.PlayId = _PlayId;
            _Changed.FreeEvent = 1;

            Assert.True(_Service.UpdatePerformance(With(_Owner.Token, _Changed)).Result_value);
            AdvancedPerformanceViewModel _Stored = Detail(_Owner.Token, _PlayId);

            Assert.Equal("Final title", _Stored.Title);
            Assert.Equal(Now + 10 * Day, _Stored.DateRangeEnd);
            Assert.Equal(1, _Stored.FreeEvent);
            Assert.True(_Stored.Publish);
        }

        /// <summary>
        /// After deletion the detail lookup returns null and the owner's own list counts zero
        /// plays, so the play is gone for its owner too, not only hidden from others.
        /// </summary>
        [Fact]
        public void DeletedPerformanceIsGone()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("Gone soon", Now + 5 * Day));

            Assert.True(_Service.DeletePerformance(Id(_Owner.Token, _PlayId)).Result_value);

            Assert.Null(Detail(_Owner.Token, _PlayId));
            Assert.Equal(0, _Service.GetUserPerformanceList(Filter(_Owner.Token, new PlayRequestViewModel())).Result_value.LatestCount);
        }

        /// <summary>
        /// Three plays share one far day: Shown is published, Hidden is not, and a third is
        /// published and free. Before the swap the fan finds Shown and the free play, and
        /// ModuleType 4 finds only the free one. After Hidden is published and Shown unpublished,
        /// the fan finds Hidden and the free play, each list in the order the plays were added.
        /// </summary>
        [Fact]
        public void PublishingDecidesWhatOthersFind()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            int _Day = FarDay();
            long _Shown = Add(_Owner.Token, Play("Shown", _Day));
            long _Hidden = Add(_Owner.Token, Play("Hidden", _Day), false);
            PerformanceViewModel _Free = Play("Free one", _Day);
            _Free.FreeEvent = 1;
            long _FreeId = Add(_Owner.Token, _Free);

            List<AdvancedPerformanceViewModel> _Before = FindOn(_Fan.Token, _Day);
            List<AdvancedPerformanceViewModel> _FreeOnly = FindOn(_Fan.Token, _Day, 4);
            Assert.True(SetPublish(_Owner.Token, _Hidden, 1).Result_value);
            Assert.True(SetPublish(_Owner.Token, _Shown, 0).Result_value);
            List<AdvancedPerformanceViewModel> _After = FindOn(_Fan.Token, _Day);

            Assert.Equal(new[] { _Shown, _FreeId }, _Before.Select(p => p.PlayId));
            Assert.Equal(new[] { _FreeId }, _FreeOnly.Select(p => p.PlayId));
            Assert.Equal(new[] { _Hidden, _FreeId }, _After.Select(p => p.PlayId));
        }

        /// <summary>
        /// Uploads a seven-byte file named stage.png, with the token, play id, index 0 and primary
        /// flag as key and value form fields. The image then is the play's only ImageList entry,
        /// with a URL ending in .png. Once it is deleted by MediaId, ImageList is null rather than
        /// empty.
        /// </summary>
        [Fact]
        public void UploadedImageShowsWithThePerformanceUntilDeleted()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("With a picture", Now + 5 * Day));

            CommonServiceResponse<MediaViewModel> _Uploaded = _Service.UploadPerformanceImage(Form(new byte[] { 137, 80, 78, 71, 1, 2, 3 }, "stage.png",
                "authenticationtoken", _Owner.Token, "playid", _PlayId.ToString(), "index", "0", "primary", "true"));
            Assert.Equal(1, _Uploaded.Result);
            MediaViewModel _Image = Detail(_Owner.Token, _PlayId).ImageList.Single();
            bool _Deleted = _Service.DeletePerformanceImage(With(_Owner.Token, new List<ModuleIdRequestModel> { new ModuleIdRequestModel { ModuleId = _Uploaded.Result_value.MediaId } })).Result_value;

            Assert.Equal(_Uploaded.Result_value.MediaId, _Image.MediaId);
            Assert.EndsWith(".png", _Image.MediaURL);
            Assert.True(_Deleted);
            Assert.Null(Detail(_Owner.Token, _PlayId).ImageList);
        }

        /// <summary>
        /// Visiting a play by its id returns it, and asking with id 0 returns the play this fan
        /// visited last.
        /// </summary>
        [Fact]
        public void LastVisitedPerformanceIsRemembered()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("Seen once", Now + 5 * Day));

            AdvancedPerformanceViewModel _Visited = _Service.GetLastVisitPerformance(Id(_Fan.Token, _PlayId)).Result_value;
            AdvancedPerformanceViewModel _Last = _Service.GetLastVisitPerformance(Id(_Fan.Token, 0)).Result_value;

            Assert.Equal("Seen once", _Visited.Title);
            Assert.Equal(_PlayId, _Last.PlayId);
        }

        /// <summary>
        /// The fan answers 2 and then 1, and a third member answers 3. The fan's view shows answer
        /// 1 with going 1, maybe 0, not going 1. After the third member withdraws, the owner sees
        /// 1, 0, 0, which traces 1 to going and 3 to not going. The owner then holds three notices
        /// of type 66 for this play, one from the fan saying he is going.
        /// </summary>
        [Fact]
        public void InterestIsCountedAndToldToTheOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("Big night", Now + 5 * Day));

            long _InterestId = _Service.AddUserInterest(With(_Fan.Token, new PerformanceInterestViewModel { PlayId = _PlayId, InterestType = 2 })).Result_value;
            // A second answer from the same fan returns the same InterestId, so a member keeps one
            // answer per play and a new type replaces the old.
            Assert.Equal(_InterestId, _Service.AddUserInterest(With(_Fan.Token, new PerformanceInterestViewModel { PlayId = _PlayId, InterestType = 1 })).Result_value);
            Assert.Equal(1, _Service.AddUserInterest(With(_Other.Token, new PerformanceInterestViewModel { PlayId = _PlayId, InterestType = 3 })).Result);
            AdvancedPerformanceViewModel _Seen = _Service.GetPerformanceDetailForNotification(Id(_Fan.Token, _PlayId)).Result_value;
            Assert.True(_Service.RemoveUserInterest(With(_Other.Token, new PerformanceInterestViewModel { PlayId = _PlayId })).Result_value);
            AdvancedPerformanceViewModel _Owners = _Service.GetPerformanceDetailForNotification(Id(_Owner.Token, _PlayId)).Result_value;
            List<NotificationViewModel> _Notices = _Service.GetNotificationList(With(_Owner.Token, new CommonPagingFilterRequest<NotificationRequestViewModel>
                { PageIndex = 1, Filter = new NotificationRequestViewModel { NotificationTypeId = 66 } })).Result_value.SearchResult;

            Assert.Equal(new[] { _InterestId, 1 }, new[] { _Seen.InterestId, _Seen.InterestType });
            Assert.Equal(new[] { 1, 0, 1 }, new[] { _Seen.GoingCount, _Seen.MayBeCount, _Seen.NotGoingCount });
            Assert.Equal(new[] { 1, 0, 0 }, new[] { _Owners.GoingCount, _Owners.MayBeCount, _Owners.NotGoingCount });
            Assert.Equal(3, _Notices.Count);
            Assert.All(_Notices, n => Assert.Equal(_PlayId, n.ModuleId));
            Assert.Contains(_Notices, n => n.FromUserId == _Fan.UserId && n.Message.Contains("is going to your performance \"Big night\""));
        }

        /// <summary>
        /// Three published plays are tied to one artist. The line-up leaves out the play nine days
        /// past and orders the rest by date, so First show leads although it was added after Second
        /// show. LatestCount counts only the two coming plays.
        /// </summary>
        [Fact]
        public void LineUpListsAnArtistsComingPerformances()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _ArtistId = new PatronageTests().NewArtist(_Owner.Token, "Solo");
            PerformanceViewModel _Later = Play("Second show", Now + 9 * Day);
            PerformanceViewModel _Sooner = Play("First show", Now + 2 * Day);
            PerformanceViewModel _Past = Play("Old show", Now - 9 * Day);
            foreach (PerformanceViewModel _Play in new[] { _Later, _Sooner, _Past })
            {
                // ModuleType and ModuleId tie the play to the artist, whose id GetLineUpList takes
                // as ArtistId.
                _Play.ModuleType = (int)CMModules.ARTIST;
                _Play.ModuleId = _ArtistId;
                Add(_Owner.Token, _Play);
            }

            CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> _LineUp = _Service.GetLineUpList(With(_Fan.Token, new PlayRequestViewModel { ArtistId = _ArtistId })).Result_value;

            Assert.Equal(new[] { "First show", "Second show" }, _LineUp.SearchResult.Select(p => p.Title));
            Assert.Equal(2, _LineUp.LatestCount);
        }

        /// <summary>
        /// The artist profile is made from a form with no file, and the play on a far day then
        /// shows the profile's Title as ModuleName. The fan's rating of 4 appears both as the
        /// average and as the fan's own rating in the line-up, the far-day search and the
        /// last-visit lookup.
        /// </summary>
        [Fact]
        public void APerformanceShowsItsArtistProfileAndRating()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _ArtistId = _Service.CreateArtistProfile(Form(null, null, "AuthenticationToken", _Owner.Token, "ArtistProfileId", "0", "Title", "The Artist")).Result_value.ArtistProfileId;
            int _Day = FarDay();
            PerformanceViewModel _Play = Play("Artist show", _Day);
            _Play.ModuleType = (int)CMModules.ARTIST;
            _Play.ModuleId = _ArtistId;
            long _PlayId = Add(_Owner.Token, _Play);
            // The rating response is not checked; the asserts below show whether it was stored.
            _Service.AddModuleRating(With(_Fan.Token, new RatingViewModel { Rating = 4, Module = CMModules.Performance, ModuleId = _PlayId }));

            AdvancedPerformanceViewModel _Shown = Assert.Single(_Service.GetLineUpList(With(_Fan.Token, new PlayRequestViewModel { ArtistId = _ArtistId })).Result_value.SearchResult);

            Assert.Equal("The Artist", _Shown.ModuleName);
            Assert.Equal(4f, _Shown.AverageRating);
            Assert.Equal(4, _Shown.UserRating.Rating);
            Assert.Equal(4, FindOn(_Fan.Token, _Day).Single(p => p.PlayId == _PlayId).UserRating.Rating);
            Assert.Equal(4, _Service.GetLastVisitPerformance(Id(_Fan.Token, _PlayId)).Result_value.UserRating.Rating);
        }

        /// <summary>
        /// Tonight jazz runs from yesterday for three days, so it spans today and lands in
        /// TodayPerformance even though unpublished, while the others fall in upcoming and older.
        /// Searching JAZZ in capitals matches both jazz titles, so case is ignored, and rock is
        /// left out.
        /// </summary>
        [Fact]
        public void MyPerformancesAreSplitByDateAndSearched()
        {
            var _Owner = Accounts.SignedIn(_Service);
            Add(_Owner.Token, Play("Tonight jazz", Now - Day, 3), false);
            Add(_Owner.Token, Play("Next week jazz", Now + 7 * Day));
            Add(_Owner.Token, Play("Last month rock", Now - 30 * Day));

            MyPerformanceDetailViewModel _Mine = _Service.GetMyPerformanceDetails(With(_Owner.Token, "")).Result_value;
            CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> _Jazz = _Service.GetSerachMyPerformanceList(With(_Owner.Token, new PlayRequestViewModel { SearchText = "JAZZ" })).Result_value;

            Assert.Equal("Tonight jazz", _Mine.TodayPerformance.SearchResult.Single().Title);
            Assert.Equal("Next week jazz", _Mine.UpcomingPerformance.SearchResult.Single().Title);
            Assert.Equal("Last month rock", _Mine.OlderPerformance.SearchResult.Single().Title);
            Assert.Equal(new[] { "Tonight jazz", "Next week jazz" }, _Jazz.SearchResult.Select(p => p.Title));
        }

        /// <summary>
        /// Of four plays only the owner's own published coming one is listed: the unpublished one,
        /// the one three days past and another member's play are all left out.
        /// </summary>
        [Fact]
        public void RedeemBeatListsOnlyOwnPublishedComingPerformances()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Coming = Add(_Owner.Token, Play("To promote", Now + 3 * Day));
            Add(_Owner.Token, Play("Unpublished", Now + 3 * Day), false);
            Add(_Owner.Token, Play("Over", Now - 3 * Day));
            Add(_Other.Token, Play("Not mine", Now + 3 * Day));

            CommonPagingResultContainer<List<AdvancedPerformanceViewModel>> _List = _Service.GetUserPerformanceList_RedeemBeat(Filter(_Owner.Token, new PlayRequestViewModel())).Result_value;

            Assert.Equal(new[] { _Coming }, _List.SearchResult.Select(p => p.PlayId));
        }

        /// <summary>
        /// Twelve unpublished plays on rising days. The first call returns ten. Passing the last
        /// PlayId of that page returns the remaining two, so the PlayId acts as a cursor after
        /// which the next page starts. LatestCount is the full 12 on the first page.
        /// </summary>
        [Fact]
        public void ListsPageTenAfterTheGivenPerformance()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // Days 11 to 22 ahead, so _Ids is in date order as well as in the order added.
            long[] _Ids = Enumerable.Range(1, 12).Select(i => Add(_Owner.Token, Play("Show " + i, Now + (10 + i) * Day), false)).ToArray();

            var _First = _Service.GetMyPerformanceList(With(_Owner.Token, new PlayRequestViewModel { ModuleType = 2 })).Result_value;
            var _Second = _Service.GetMyPerformanceList(With(_Owner.Token, new PlayRequestViewModel { ModuleType = 2, PlayId = _First.SearchResult.Last().PlayId })).Result_value;

            Assert.Equal(_Ids.Take(10), _First.SearchResult.Select(p => p.PlayId));
            Assert.Equal(_Ids.Skip(10), _Second.SearchResult.Select(p => p.PlayId));
            Assert.Equal(12, _First.LatestCount);
        }

        /// <summary>
        /// Another member gets 141 on update and delete, and Result 0 on publish and image upload.
        /// The owner gets 112 for a PlayId far past his own. The stored play afterwards still has
        /// its title, its publish state and no images.
        /// </summary>
        [Fact]
        public void OnlyTheOwnerChangesAPerformance()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _PlayId = Add(_Owner.Token, Play("Mine", Now + 5 * Day));
            PerformanceViewModel _Change = Play("Taken over", Now + 5 * Day);
            _Change.PlayId = _PlayId;

            Assert.Equal(141, _Service.UpdatePerformance(With(_Other.Token, _Change)).Error_value.ErrorCode);
            Assert.Equal(141, _Service.DeletePerformance(Id(_Other.Token, _PlayId)).Error_value.ErrorCode);
            Assert.Equal(0, SetPublish(_Other.Token, _PlayId, 0).Result);
            Assert.Equal(0, _Service.UploadPerformanceImage(Form(new byte[] { 1, 2, 3 }, "stage.png", "authenticationtoken", _Other.Token, "playid", _PlayId.ToString())).Result);
            _Change.PlayId = _PlayId + 1000000;
            Assert.Equal(112, _Service.UpdatePerformance(With(_Owner.Token, _Change)).Error_value.ErrorCode);
            Assert.Equal(112, _Service.DeletePerformance(Id(_Owner.Token, _PlayId + 1000000)).Error_value.ErrorCode);

            AdvancedPerformanceViewModel _Stored = Detail(_Owner.Token, _PlayId);
            Assert.Equal("Mine", _Stored.Title);
            Assert.True(_Stored.Publish);
            Assert.Null(_Stored.ImageList);
        }

        /// <summary>
        /// Each bad play gets its own code: a blank title 140, an end before the start 144,
        /// LocationId 987654321 142, EmailAddressId 987654321 143, and a lowest rate of 30 above
        /// the highest of 25 gives 145. None is stored, so the owner's list stays empty.
        /// </summary>
        [Fact]
        public void PerformanceFieldsAreChecked()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // A single space counts as no title.
            PerformanceViewModel _NoTitle = Play(" ", Now + 5 * Day);
            PerformanceViewModel _Backwards = Play("Backwards", Now + 5 * Day);
            // Ending at Now puts the end five days before the start.
            _Backwards.DateRangeEnd = Now;
            PerformanceViewModel _NotMyPlace = Play("Elsewhere", Now + 5 * Day);
            _NotMyPlace.LocationId = 987654321;
            PerformanceViewModel _NotMyMail = Play("No mail", Now + 5 * Day);
            _NotMyMail.EmailAddressId = 987654321;
            PerformanceViewModel _Rates = Play("Rates", Now + 5 * Day);
            _Rates.AdultRateLowest = 30;

            Assert.Equal(new[] { 140, 144, 142, 143, 145 }, new[] { _NoTitle, _Backwards, _NotMyPlace, _NotMyMail, _Rates }
                .Select(p => _Service.AddPerformance(With(_Owner.Token, p)).Error_value.ErrorCode));
            Assert.Equal(0, _Service.GetUserPerformanceList(Filter(_Owner.Token, new PlayRequestViewModel())).Result_value.LatestCount);
        }

        /// <summary>
        /// A fan answering on an unpublished play gets 112, an answer of 7 gets 147, and removing
        /// an answer never given gets 148. The draft is also hidden from the fan's last-visit and
        /// detail lookups. The refused answer leaves GoingCount at 0 on the open play.
        /// </summary>
        [Fact]
        public void InterestNeedsAVisiblePerformanceAndAKnownAnswer()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _Draft = Add(_Owner.Token, Play("Draft", Now + 5 * Day), false);
            long _PlayId = Add(_Owner.Token, Play("Open", Now + 5 * Day));

            Assert.Equal(112, _Service.AddUserInterest(With(_Fan.Token, new PerformanceInterestViewModel { PlayId = _Draft, InterestType = 1 })).Error_value.ErrorCode);
            Assert.Equal(147, _Service.AddUserInterest(With(_Fan.Token, new PerformanceInterestViewModel { PlayId = _PlayId, InterestType = 7 })).Error_value.ErrorCode);
            Assert.Equal(148, _Service.RemoveUserInterest(With(_Fan.Token, new PerformanceInterestViewModel { PlayId = _PlayId })).Error_value.ErrorCode);
            Assert.Equal(112, _Service.GetLastVisitPerformance(Id(_Fan.Token, _Draft)).Error_value.ErrorCode);
            Assert.Null(Detail(_Fan.Token, _Draft));
            Assert.Equal(0, _Service.GetPerformanceDetailForNotification(Id(_Owner.Token, _PlayId)).Result_value.GoingCount);
        }

        /// <summary>
        /// A play goes only under a band or artist its member made. The other member is refused
        /// with 141 when adding under the owner's band and when moving his own play under the
        /// owner's artist, while the owner succeeds with both.
        /// </summary>
        [Fact]
        public void PerformancesGoOnlyUnderTheMembersOwnBandOrArtistProfile()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            PerformanceViewModel _Gig = Play("Band gig", Now + 5 * Day);
            _Gig.ModuleType = (int)CMModules.BAND;
            _Gig.ModuleId = new BandTests().Add(_Owner.Token, BandTests.Band("Ours"));
            PerformanceViewModel _Solo = Play("Solo", Now + 5 * Day);
            // The other member's play is stored first, so the update below names a real PlayId of
            // his.
            _Solo.PlayId = Add(_Other.Token, _Solo, false);
            _Solo.ModuleType = (int)CMModules.ARTIST;
            _Solo.ModuleId = new PatronageTests().NewArtist(_Owner.Token, "Solo");

            Assert.Equal(141, _Service.AddPerformance(With(_Other.Token, _Gig)).Error_value.ErrorCode);
            Assert.Equal(141, _Service.UpdatePerformance(With(_Other.Token, _Solo)).Error_value.ErrorCode);
            Assert.Equal(1, _Service.AddPerformance(With(_Owner.Token, _Gig)).Result);
            // The play is swapped for one the owner adds, so the owner's update moves his own play
            // under his artist.
            _Solo.PlayId = Add(_Owner.Token, Play("Solo", Now + 5 * Day), false);
            Assert.Equal(1, _Service.UpdatePerformance(With(_Owner.Token, _Solo)).Result);
        }
    }
}
