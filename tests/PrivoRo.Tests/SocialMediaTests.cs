/*
 * Exercises the SoundCloud track and YouTube video lists of CMService, each kept on one member's
 * profile. Track and Video build entries for a member and key, Tracks and Videos read a page back,
 * and each test signs in its own members. Adding keeps entries in the order sent. Updating takes a
 * whole list: entries with an existing id are changed in place, entries without one are added, and
 * entries left out are removed. The tests also check the redeem-beat lists and the error codes for
 * another member's item, a missing item and a repeated key.
 */
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// SoundCloud and YouTube lists, kept on the member's own profile (module User, his id).
    /// </summary>
    public class SocialMediaTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Builds a track on the member's profile; the key is both the SoundCloud id and the last
        /// part of the URL.
        /// </summary>
        public static SoundCloudTrackViewModel Track(long UserId, string Key, string Title = "Song")
        {
            return new SoundCloudTrackViewModel { SoundCloudTrackId = Key, Title = Title, Artist = "Ann", URL = "https://soundcloud.com/" + Key, Module = CMModules.User, ModuleId = UserId };
        }

        /// <summary>
        /// Builds a video the same way, with the key appended to the short YouTube address.
        /// </summary>
        public static YouTubeVideoViewModel Video(long UserId, string Key, string Title = "Clip")
        {
            return new YouTubeVideoViewModel { YouTubeVideoId = Key, Title = Title, URL = "https://youtu.be/" + Key, Module = CMModules.User, ModuleId = UserId };
        }

        /// <summary>
        /// Reads one page of a member's tracks, page 1 unless PageIndex says otherwise.
        /// </summary>
        private CommonPagingResultContainer<List<SoundCloudTrackViewModel>> Tracks(string Token, long UserId, int PageIndex = 1)
        {
            return _Service.GetModuleSoundCloudTrackList(With(Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = PageIndex, Filter = new ModuleIdRequestModel { Module = CMModules.User, ModuleId = UserId } })).Result_value;
        }

        private CommonPagingResultContainer<List<YouTubeVideoViewModel>> Videos(string Token, long UserId)
        {
            return _Service.GetModuleYouTubeVideoList(With(Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1, Filter = new ModuleIdRequestModel { Module = CMModules.User, ModuleId = UserId } })).Result_value;
        }

        /// <summary>
        /// Eleven tracks at ten per page fill page 1 with t1 to t10 in the order sent and leave
        /// only t11 for page 2. Titles such as "R&amp;B &lt;1&gt;" come back with their ampersand
        /// and angle brackets unchanged.
        /// </summary>
        [Fact]
        public void AddedTracksAreListedOnTheItemPageByPage()
        {
            var _Ann = Accounts.SignedIn(_Service);
            List<SoundCloudTrackViewModel> _New = Enumerable.Range(1, 11).Select(i => Track(_Ann.UserId, "t" + i, "R&B <" + i + ">")).ToList();

            Assert.True(_Service.AddSounCloudTrackList(With(_Ann.Token, _New)).Result_value);

            var _First = Tracks(_Ann.Token, _Ann.UserId);
            Assert.Equal(11, _First.TotalRecords);
            Assert.Equal(10, _First.RecordsPerPage);
            Assert.Equal("R&B <1>", _First.SearchResult[0].Title);
            Assert.Equal("t1", _First.SearchResult[0].SoundCloudTrackId);
            Assert.Equal("t11", Assert.Single(Tracks(_Ann.Token, _Ann.UserId, 2).SearchResult).SoundCloudTrackId);
        }

        /// <summary>
        /// Of the two stored tracks, "a" is sent again with its TrackId and comes back renamed
        /// under the same id. "c" is sent without an id and is added, while "b" is left out and
        /// dropped. Reading index 0 as "a" relies on the list keeping the order of adding.
        /// </summary>
        [Fact]
        public void UpdatingTheTrackListChangesKeptTracksAddsNewOnesAndDropsTheRest()
        {
            var _Ann = Accounts.SignedIn(_Service);
            _Service.AddSounCloudTrackList(With(_Ann.Token, new List<SoundCloudTrackViewModel> { Track(_Ann.UserId, "a"), Track(_Ann.UserId, "b") }));
            long _KeptId = Tracks(_Ann.Token, _Ann.UserId).SearchResult[0].TrackId;

            var _Updated = _Service.UpdateSoundCloudTrackList(With(_Ann.Token, new List<UpdateSoundCloudTrackViewModel>
            {
                new UpdateSoundCloudTrackViewModel { TrackId = _KeptId, SoundCloudTrackId = "a", Title = "Renamed", Module = CMModules.User, ModuleId = _Ann.UserId },
                new UpdateSoundCloudTrackViewModel { SoundCloudTrackId = "c", Title = "New", Module = CMModules.User, ModuleId = _Ann.UserId }
            }));

            Assert.True(_Updated.Result_value);
            Assert.Equal(new[] { "a:Renamed", "c:New" }, Tracks(_Ann.Token, _Ann.UserId).SearchResult.Select(t => t.SoundCloudTrackId + ":" + t.Title));
            Assert.Equal(_KeptId, Tracks(_Ann.Token, _Ann.UserId).SearchResult[0].TrackId);
        }

        /// <summary>
        /// The update list holds only v2, so v1 is removed and v2 stays under its id with the new
        /// title.
        /// </summary>
        [Fact]
        public void VideosAreAddedListedAndReplaced()
        {
            var _Ann = Accounts.SignedIn(_Service);
            Assert.True(_Service.AddYouTubeVideoList(With(_Ann.Token, new List<YouTubeVideoViewModel> { Video(_Ann.UserId, "v1"), Video(_Ann.UserId, "v2") })).Result_value);
            var _Listed = Videos(_Ann.Token, _Ann.UserId);
            Assert.Equal(new[] { "v1", "v2" }, _Listed.SearchResult.Select(v => v.YouTubeVideoId));
            Assert.Equal(2, _Listed.TotalRecords);

            Assert.True(_Service.UpdateYouTubeVideoList(With(_Ann.Token, new List<UpdateYouTubeVideoViewModel>
            {
                new UpdateYouTubeVideoViewModel { VideoId = _Listed.SearchResult[1].VideoId, YouTubeVideoId = "v2", Title = "Live", Module = CMModules.User, ModuleId = _Ann.UserId }
            })).Result_value);

            YouTubeVideoViewModel _Left = Assert.Single(Videos(_Ann.Token, _Ann.UserId).SearchResult);
            Assert.Equal("Live", _Left.Title);
        }

        /// <summary>
        /// Bob's track "q" is absent from Ann's lists. Ann's tracks come newest first, "y" before
        /// "x", unlike the module list, which keeps the order of adding. The paging request carries
        /// no filter.
        /// </summary>
        [Fact]
        public void RedeemBeatListsShowOnlyTheMembersOwnMedia()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            _Service.AddSounCloudTrackList(With(_Ann.Token, new List<SoundCloudTrackViewModel> { Track(_Ann.UserId, "x"), Track(_Ann.UserId, "y") }));
            _Service.AddYouTubeVideoList(With(_Ann.Token, new List<YouTubeVideoViewModel> { Video(_Ann.UserId, "z") }));
            _Service.AddSounCloudTrackList(With(_Bob.Token, new List<SoundCloudTrackViewModel> { Track(_Bob.UserId, "q") }));
            var _Paging = new CommonPagingFilterRequest<PromoteSongVideoRequestViewModel> { PageIndex = 1 };

            var _Tracks = _Service.GetAllSoundCloudTrackList_RedeemBeat(With(_Ann.Token, _Paging)).Result_value;
            var _Videos = _Service.GetAllTubeVideoList_RedeemBeat(With(_Ann.Token, _Paging)).Result_value;

            Assert.Equal(new[] { "y", "x" }, _Tracks.SearchResult.Select(t => t.SoundCloudTrackId));
            Assert.Equal(2, _Tracks.TotalRecords);
            Assert.Equal("z", Assert.Single(_Videos.SearchResult).YouTubeVideoId);
        }

        /// <summary>
        /// Bob adding a track to Ann's profile gets 105, and Ann re-adding key "a" gets 106. A
        /// video on item id long.MaxValue gets 103, and so does Bob updating Ann's track by its id
        /// under his own profile. None of these refusals alters Ann's list, which still holds "a"
        /// alone.
        /// </summary>
        [Fact]
        public void ListsRefuseOtherMembersItemsAndEntriesMissingItemsAndRepeats()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            _Service.AddSounCloudTrackList(With(_Ann.Token, new List<SoundCloudTrackViewModel> { Track(_Ann.UserId, "a") }));
            long _AnnTrack = Tracks(_Ann.Token, _Ann.UserId).SearchResult[0].TrackId;

            var _OnAnnsItem = _Service.AddSounCloudTrackList(With(_Bob.Token, new List<SoundCloudTrackViewModel> { Track(_Ann.UserId, "b") }));
            var _Again = _Service.AddSounCloudTrackList(With(_Ann.Token, new List<SoundCloudTrackViewModel> { Track(_Ann.UserId, "a") }));
            var _NoItem = _Service.AddYouTubeVideoList(With(_Bob.Token, new List<YouTubeVideoViewModel> { Video(long.MaxValue, "v") }));
            var _AnnsTrack = _Service.UpdateSoundCloudTrackList(With(_Bob.Token, new List<UpdateSoundCloudTrackViewModel>
            {
                new UpdateSoundCloudTrackViewModel { TrackId = _AnnTrack, SoundCloudTrackId = "mine", Module = CMModules.User, ModuleId = _Bob.UserId }
            }));

            Assert.Equal(105, _OnAnnsItem.Error_value.ErrorCode);
            Assert.Equal(106, _Again.Error_value.ErrorCode);
            Assert.Equal(103, _NoItem.Error_value.ErrorCode);
            Assert.Equal(103, _AnnsTrack.Error_value.ErrorCode);
            Assert.Equal("a", Assert.Single(Tracks(_Ann.Token, _Ann.UserId).SearchResult).SoundCloudTrackId);
        }
    }
}
