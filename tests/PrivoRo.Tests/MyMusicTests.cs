/*
 * Tests for the service's "my music" lists and for sharing one member's tracks and videos with
 * other members. Each test signs in accounts, adds SoundCloud tracks or YouTube videos, and reads
 * them back through paged requests built by After. Share and DeleteMemberFromSharing then decide
 * which members see an item through the shared-with-me calls. A track has to be added and its id
 * read back before it can be shared, so AddTrack always comes first.
 */
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Band;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Record;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// A member's music is what his SoundCloud and YouTube lists hold; he shares it with members.
    /// </summary>
    public class MyMusicTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test starts with its own service
        /// object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Builds a first-page request whose filter carries SharedId. The tests pass 0 to read a
        /// list from its newest item, and the id of the last item already shown to get the items
        /// after it.
        /// </summary>
        private static CommonPagingFilterRequest<MyMusicFilterViewModel> After(long SharedId)
        {
            return new CommonPagingFilterRequest<MyMusicFilterViewModel> { PageIndex = 1, Filter = new MyMusicFilterViewModel { SharedId = SharedId } };
        }

        /// <summary>
        /// Adds one track and then reads the id of the first item in the list. Because lists come
        /// newest first, index 0 is the track just added, as long as the caller adds nothing else
        /// in between.
        /// </summary>
        private long AddTrack(long UserId, string Token, string Key)
        {
            _Service.AddSounCloudTrackList(With(Token, new List<SoundCloudTrackViewModel> { SocialMediaTests.Track(UserId, Key) }));
            return _Service.GetMyMusicSoundCloudTrackList(With(Token, After(0))).Result_value.SearchResult[0].TrackId;
        }

        /// <summary>
        /// Shares one item with all the given members in a single call and returns the service's
        /// yes or no. These tests use MediaType 1 for a SoundCloud track and 2 for a YouTube video.
        /// </summary>
        private bool Share(string Token, long MediaId, int MediaType, params long[] Members)
        {
            return _Service.ShareMediaWithMember(With(Token, new MultipleSharedMediaRequestViewModel { MediaId = MediaId, MediaType = MediaType, ShareWithId = Members.ToList() })).Result_value;
        }

        [Fact]
        public void MyMusicHoldsTheMembersTracksAndVideosNewestFirst()
        {
            var _Ann = Accounts.SignedIn(_Service);
            // Eleven tracks, t1 to t11, are added. A first page of ten holds t11 down to t2, and
            // only t1 is left for the next request.
            _Service.AddSounCloudTrackList(With(_Ann.Token, Enumerable.Range(1, 11).Select(i => SocialMediaTests.Track(_Ann.UserId, "t" + i)).ToList()));
            _Service.AddYouTubeVideoList(With(_Ann.Token, new List<YouTubeVideoViewModel> { SocialMediaTests.Video(_Ann.UserId, "v1") }));

            MyMusicDetailViewModel _Detail = _Service.GetMyMusicDetail(With(_Ann.Token, "")).Result_value;
            // The last shown item is t2. Using its id as the cursor returns just t1, checked
            // below.
            long _LastShown = _Detail.MyMusicSoundCloud.SearchResult.Last().TrackId;
            var _More = _Service.GetMyMusicSoundCloudTrackList(With(_Ann.Token, After(_LastShown))).Result_value;

            // LatestCount counts all eleven tracks even though SearchResult holds only the first
            // page of ten.
            Assert.Equal(11, _Detail.MyMusicSoundCloud.LatestCount);
            Assert.Equal("t11", _Detail.MyMusicSoundCloud.SearchResult[0].SoundCloudTrackId);
            Assert.Equal(10, _Detail.MyMusicSoundCloud.SearchResult.Count);
            Assert.Equal("t1", Assert.Single(_More.SearchResult).SoundCloudTrackId);
            Assert.Equal("v1", Assert.Single(_Detail.MyMusicVideo.SearchResult).YouTubeVideoId);
            Assert.Equal("v1", Assert.Single(_Service.GetMyMusicYouTubeList(With(_Ann.Token, After(0))).Result_value.SearchResult).YouTubeVideoId);
            // The list of active ids is not paged, so it counts all eleven tracks.
            Assert.Equal(11, _Service.GetActiveSoundcloudIdMyMusic(With(_Ann.Token, "")).Result_value.Count);
            Assert.Equal(new[] { "v1" }, _Service.GetActiveYoutubeIdMyMusic(With(_Ann.Token, "")).Result_value);
        }

        [Fact]
        public void ASharedTrackIsSeenByTheMembersUntilItIsUnshared()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            var _Cid = Accounts.SignedIn(_Service);
            long _Track = AddTrack(_Ann.UserId, _Ann.Token, "s1");

            // One call shares the track with two members.
            Assert.True(Share(_Ann.Token, _Track, 1, _Bob.UserId, _Cid.UserId));
            var _Members = _Service.GetMemberListMediaSharedWith(With(_Ann.Token, new ShareMediaRequestViewModel { MediaId = _Track, MediaType = 1 })).Result_value;
            // The member list comes back with Cid before Bob, the reverse of the order given,
            // which matches the newest-first order used elsewhere.
            Assert.Equal(new[] { _Cid.UserId, _Bob.UserId }, _Members.SearchResult.Select(m => m.UserId));
            Assert.Equal("s1", Assert.Single(_Service.GetTrackSharedWithMeList(With(_Bob.Token, After(0))).Result_value.SearchResult).SoundCloudTrackId);
            Assert.Equal(_Track, Assert.Single(_Service.GetSharedMediaWithMeDetail(With(_Bob.Token, "")).Result_value.SoundCloudShared.SearchResult).TrackId);
            Assert.Equal("s1", _Service.GetSharedAudioDetail(With(_Bob.Token, new ShareMediaRequestViewModel { MediaId = _Track })).Result_value.SoundCloudTrackId);

            // Only Bob is removed. Cid keeps access, as the last check shows.
            Assert.True(_Service.DeleteMemberFromSharing(With(_Ann.Token, new ShareMediaRequestViewModel { MediaId = _Track, MediaType = 1, ShareWithId = _Bob.UserId })).Result_value);

            Assert.Empty(_Service.GetTrackSharedWithMeList(With(_Bob.Token, After(0))).Result_value.SearchResult);
            // After unsharing, the detail call fails for Bob (Result 0) and no longer returns the
            // track.
            Assert.Equal(0, _Service.GetSharedAudioDetail(With(_Bob.Token, new ShareMediaRequestViewModel { MediaId = _Track })).Result);
            Assert.Single(_Service.GetTrackSharedWithMeList(With(_Cid.Token, After(0))).Result_value.SearchResult);
        }

        [Fact]
        public void ASharedVideoIsSeenByTheMember()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            // The title contains an ampersand so the check further down shows it survives the
            // round trip unchanged.
            _Service.AddYouTubeVideoList(With(_Ann.Token, new List<YouTubeVideoViewModel> { SocialMediaTests.Video(_Ann.UserId, "v1", "Live & loud") }));
            long _Video = _Service.GetMyMusicYouTubeList(With(_Ann.Token, After(0))).Result_value.SearchResult[0].VideoId;

            // Before the video is shared, Bob's request for its detail fails.
            Assert.Equal(0, _Service.GetSharedVideoDetail(With(_Bob.Token, new ShareMediaRequestViewModel { MediaId = _Video })).Result);
            Assert.True(Share(_Ann.Token, _Video, 2, _Bob.UserId));

            Assert.Equal("Live & loud", Assert.Single(_Service.GetVideoSharedWithMeList(With(_Bob.Token, After(0))).Result_value.SearchResult).Title);
            Assert.Equal("v1", _Service.GetSharedVideoDetail(With(_Bob.Token, new ShareMediaRequestViewModel { MediaId = _Video })).Result_value.YouTubeVideoId);
        }

        [Fact]
        public void OnlyTheOwnerSharesAndUnsharesHisMediaWithOtherMembers()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            long _Track = AddTrack(_Ann.UserId, _Ann.Token, "s1");
            Share(_Ann.Token, _Track, 1, _Bob.UserId);

            // Four refused shares in turn: a member who is not the owner, the owner naming
            // himself, an unknown member id, and media type 2 for an item that is a track.
            Assert.False(Share(_Bob.Token, _Track, 1, _Ann.UserId));
            Assert.False(Share(_Ann.Token, _Track, 1, _Ann.UserId));
            Assert.False(Share(_Ann.Token, _Track, 1, long.MaxValue));
            Assert.False(Share(_Ann.Token, _Track, 2, _Bob.UserId));
            // Bob, who is not the owner, cannot remove even himself from the sharing.
            Assert.Equal(0, _Service.DeleteMemberFromSharing(With(_Bob.Token, new ShareMediaRequestViewModel { MediaId = _Track, MediaType = 1, ShareWithId = _Bob.UserId })).Result);
            // The refused calls above left nothing behind. Ann still sees no shared tracks and Bob
            // still sees his one.
            Assert.Empty(_Service.GetTrackSharedWithMeList(With(_Ann.Token, After(0))).Result_value.SearchResult);
            Assert.Single(_Service.GetTrackSharedWithMeList(With(_Bob.Token, After(0))).Result_value.SearchResult);
        }

        [Fact]
        public void MediaIsSharedWithTheMembersOfTheMembersBands()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            var _Cid = Accounts.SignedIn(_Service);
            long _Track = AddTrack(_Ann.UserId, _Ann.Token, "s1");
            // Creates a band owned by Ann with Bob as its one listed member. The call returns the
            // band's id.
            long _Band = _Service.AddBandDetail(With(_Ann.Token, new BandDetailViewModel { BandTitle = "Ann & co", CategoryId = 1, SubCategoryId = 2,
                BandMemberList = new List<BandMemberViewModel> { new BandMemberViewModel { UserId = _Bob.UserId, UserName = "Bobby" } } })).Result_value;

            // The share master lists the caller's bands together with their other members. Ann's
            // band lists Bob under the name given here, and not Ann herself.
            MyMusicShareMasterViewModel _Master = Assert.Single(_Service.GetShareMasterDetail(With(_Ann.Token, "")).Result_value);
            Assert.Equal("Ann & co", _Master.BandTitle);
            Assert.Equal("Bobby", Assert.Single(_Master.BandMemberList).UserName);
            // Bob sees the same single band, and in his view Ann is its one member.
            Assert.Equal(_Ann.UserId, Assert.Single(Assert.Single(_Service.GetShareMasterDetail(With(_Bob.Token, "")).Result_value).BandMemberList).UserId);

            // A band id that does not exist makes the share fail.
            Assert.False(_Service.ShareMediaWithMember(With(_Ann.Token, new MultipleSharedMediaRequestViewModel { BandId = _Band + 1000, MediaId = _Track, MediaType = 1, ShareWithId = new List<long> { _Bob.UserId } })).Result_value);
            // Cid is not a member of the band, so sharing through the band with Bob and Cid is
            // refused.
            Assert.False(_Service.ShareMediaWithMember(With(_Ann.Token, new MultipleSharedMediaRequestViewModel { BandId = _Band, MediaId = _Track, MediaType = 1, ShareWithId = new List<long> { _Bob.UserId, _Cid.UserId } })).Result_value);
            Assert.True(_Service.ShareMediaWithMember(With(_Ann.Token, new MultipleSharedMediaRequestViewModel { BandId = _Band, MediaId = _Track, MediaType = 1, ShareWithId = new List<long> { _Bob.UserId } })).Result_value);
            SharedMediaMemberViewModel _Member = Assert.Single(_Service.GetMemberListMediaSharedWith(With(_Ann.Token, new ShareMediaRequestViewModel { MediaId = _Track, MediaType = 1 })).Result_value.SearchResult);
            // A member reached through a band carries that band's title in the member list.
            Assert.Equal("Ann & co", _Member.BandTitle);
        }
    }
}
