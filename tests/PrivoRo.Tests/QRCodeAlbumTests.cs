/*
 * Drives CMService's album and NFC song-card calls the way a client would, and checks their result
 * codes, error codes and returned albums against the seeded albums. Album lookups by code, id or
 * hash key need no user. The favourite-list tests first make a signed-in user with
 * Accounts.SignedIn and pass its token through With. Card tests go through SaveCard and then Link,
 * so a card must be saved before it is linked to an album. Fresh supplies the new UIDs and keys
 * each run needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Common;
using PrivoRo.Models.QRCode;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Song-card albums, against the seeded albums of Database/Seed/QRCode.sql: 1 ALB-1001 and
    /// 2 ALB-1002 public, 3 ALB-1003 private (hash key p9Xs4dFg6Hj2). Cards get fresh UIDs and hash
    /// keys, so reruns on the same database pass.
    /// </summary>
    public class QRCodeAlbumTests
    {
        /// <summary>
        /// The token the NFC-writing calls are expected to accept; the tests expect any other token
        /// to be refused, either with Result 0 or with a null Result_value.
        /// </summary>
        private const string WriterToken = "nfc-writer-test";
        /// <summary>
        /// xUnit builds a new instance of the test class for each Fact, so each test gets its own
        /// service object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Gives sixteen hex characters taken from a new Guid. These serve as card UIDs and link
        /// hash keys, so each run writes values the database has not seen, and the once-only checks
        /// don't clash with earlier runs.
        /// </summary>
        private static string Fresh()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        /// <summary>
        /// Saves a card UID under the writer token and returns the new card id from Result_value.
        /// It asserts nothing, so a failed save would only show up later as a wrong id or a link
        /// error.
        /// </summary>
        private long SaveCard(string Uid)
        {
            return _Service.SaveSongCardUID(With(WriterToken, new NFCCardVeiwModel { NFCUID = Uid })).Result_value;
        }

        /// <summary>
        /// Returns the whole response rather than the id, so callers can check
        /// Error_value.ErrorCode for each kind of rejected link.
        /// </summary>
        private CommonServiceResponse<long> Link(string Uid, int AlbumId, string HashKey)
        {
            return _Service.SaveNFCAlbumLinkDetail(With(WriterToken, new NFCAlbumLinkViewModel { NFCUID = Uid, AlbumId = AlbumId, LinkHashKey = HashKey }));
        }

        [Fact]
        public void GetAlbumDetailFindsTheAlbumByItsCodeOrId()
        {
            // The lookup takes either the album code or the numeric id as text. An unknown code
            // gives Result 0 with ErrorCode 111. The media titles are expected in the order
            // asserted, and a title containing < is compared as plain text.
            CommonServiceResponse<AlbumViewModel> _ByCode = _Service.GetAlbumDetail(new AlbumRequestViewModel { AlbumId = "ALB-1001" });
            CommonServiceResponse<AlbumViewModel> _ById = _Service.GetAlbumDetail(new AlbumRequestViewModel { AlbumId = "2" });
            CommonServiceResponse<AlbumViewModel> _Missing = _Service.GetAlbumDetail(new AlbumRequestViewModel { AlbumId = "ALB-0000" });

            Assert.Equal(1, _ByCode.Result);
            Assert.Equal("Morning Sessions", _ByCode.Result_value.Title);
            Assert.Equal(new[] { "First Light", "Coffee & Strings" }, _ByCode.Result_value.MediaList.Select(m => m.Title));
            Assert.Equal(3, _ByCode.Result_value.MediaList[0].MediaType);
            Assert.Equal("Night Drive", _ById.Result_value.Title);
            Assert.Equal("Exit <13>", _ById.Result_value.MediaList[1].Title);
            Assert.Equal(0, _Missing.Result);
            Assert.Equal(111, _Missing.Error_value.ErrorCode);
        }

        [Fact]
        public void GetAlbumDetailByHashKeyOpensOnlyTheAlbumOfThatKey()
        {
            // The hash key opens the private album 3. Passing the album code as a key fails with
            // 111, so code and key are not interchangeable here. AlbumNId is 0 for this key,
            // whereas a key linked through SaveNFCAlbumLinkDetail yields the card id, as the link
            // test shows.
            CommonServiceResponse<AlbumViewModel> _Album = _Service.GetAlbumDetailByHashKey(new AlbumRequestViewModel { HashKey = "p9Xs4dFg6Hj2" });
            CommonServiceResponse<AlbumViewModel> _Wrong = _Service.GetAlbumDetailByHashKey(new AlbumRequestViewModel { HashKey = "ALB-1003" });

            Assert.Equal(3, _Album.Result_value.AlbumId);
            Assert.Equal(0, _Album.Result_value.AlbumNId);
            Assert.Single(_Album.Result_value.MediaList);
            Assert.Equal(111, _Wrong.Error_value.ErrorCode);
        }

        [Fact]
        public void GetAlbumListShowsThePublicAlbums()
        {
            // GetAlbumList needs a valid token, and an unknown token gives Result 0, even though
            // the parameter is an empty string. A new user has no favourites, so every FavoriteId
            // is 0 and only the public albums 1 and 2 are listed.
            var _User = Accounts.SignedIn(_Service);

            CommonServiceResponse<List<AlbumViewModel>> _List = _Service.GetAlbumList(With(_User.Token, ""));

            Assert.Equal(1, _List.Result);
            Assert.Equal(new[] { 1, 2 }, _List.Result_value.Select(a => a.AlbumId));
            Assert.All(_List.Result_value, a => Assert.Equal(0, a.FavoriteId));
            Assert.Equal(2, _List.Result_value[1].MediaList.Count);
            Assert.Equal(0, _Service.GetAlbumList(With("no-such-token", "")).Result);
        }

        [Fact]
        public void AddAlbumToFavoriteListFillsThePrivateList()
        {
            var _User = Accounts.SignedIn(_Service);

            // An album can be added by ModuleId or, for the private album, by its hash key passed
            // in AlbumCode. Both a success and a duplicate carry their message in
            // Error_value.ErrorText, and an unknown id gives 111. The private list is expected as
            // 3 then 1. The library entry for album 1 then shows the same FavoriteId and a
            // LikeCount of at least one.
            CommonServiceResponse<AlbumViewModel> _ById = _Service.AddAlbumToFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 1 }));
            CommonServiceResponse<AlbumViewModel> _ByKey = _Service.AddAlbumToFavoriteList(With(_User.Token, new ModuleIdRequestModel { AlbumCode = "p9Xs4dFg6Hj2" }));
            CommonServiceResponse<AlbumViewModel> _Again = _Service.AddAlbumToFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 1 }));
            CommonServiceResponse<AlbumViewModel> _Missing = _Service.AddAlbumToFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 999999 }));
            List<AlbumViewModel> _Private = _Service.GetPrivateAlbumList(With(_User.Token, "")).Result_value;
            AlbumViewModel _InLibrary = _Service.GetAlbumList(With(_User.Token, "")).Result_value.Single(a => a.AlbumId == 1);

            Assert.Equal(1, _ById.Result);
            Assert.Equal("Album added to favourite list.", _ById.Error_value.ErrorText);
            Assert.Equal(3, _ByKey.Result_value.AlbumId);
            Assert.Equal("Album is already in favourite list.", _Again.Error_value.ErrorText);
            Assert.Equal(111, _Missing.Error_value.ErrorCode);
            Assert.Equal(new[] { 3, 1 }, _Private.Select(a => a.AlbumId));
            Assert.All(_Private, a => Assert.True(a.FavoriteId > 0));
            Assert.Equal(_Private[1].FavoriteId, _InLibrary.FavoriteId);
            Assert.True(_InLibrary.LikeCount >= 1);
        }

        [Fact]
        public void RemoveAlbumFromFavoriteListTakesItOutOnce()
        {
            var _User = Accounts.SignedIn(_Service);
            _Service.AddAlbumToFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 2 }));

            // The first removal returns true and empties the private list. The second finds
            // nothing and returns Result 0 with ErrorCode 112.
            CommonServiceResponse<bool> _Removed = _Service.RemoveAlbumFromFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 2 }));
            CommonServiceResponse<bool> _Again = _Service.RemoveAlbumFromFavoriteList(With(_User.Token, new ModuleIdRequestModel { ModuleId = 2 }));

            Assert.True(_Removed.Result_value);
            Assert.Empty(_Service.GetPrivateAlbumList(With(_User.Token, "")).Result_value);
            Assert.Equal(0, _Again.Result);
            Assert.Equal(112, _Again.Error_value.ErrorCode);
        }

        [Fact]
        public void SaveSongCardUIDSavesEachUIDOnce()
        {
            string _Uid = Fresh();

            // Saving the same UID twice gives a new id the first time and ErrorCode 106 the
            // second. A UID of only a space is refused with 102. A token other than WriterToken
            // gives Result 0.
            CommonServiceResponse<long> _First = _Service.SaveSongCardUID(With(WriterToken, new NFCCardVeiwModel { NFCUID = _Uid }));
            CommonServiceResponse<long> _Second = _Service.SaveSongCardUID(With(WriterToken, new NFCCardVeiwModel { NFCUID = _Uid }));
            CommonServiceResponse<long> _Blank = _Service.SaveSongCardUID(With(WriterToken, new NFCCardVeiwModel { NFCUID = " " }));
            CommonServiceResponse<long> _NotWriter = _Service.SaveSongCardUID(With("NFC_WRITER_TOKEN_PLACEHOLDER", new NFCCardVeiwModel { NFCUID = Fresh() }));

            Assert.Equal(1, _First.Result);
            Assert.True(_First.Result_value > 0);
            Assert.Equal(106, _Second.Error_value.ErrorCode);
            Assert.Equal(102, _Blank.Error_value.ErrorCode);
            Assert.Equal(0, _NotWriter.Result);
        }

        [Fact]
        public void GetAlbumListToWriteNFCListsEveryActiveAlbumWithItsURL()
        {
            // The writer's list holds album ids 1, 2 and 3 in that order, the private album
            // included. Each album carries an NFC_URL that, for album 3, ends in its hash key. Any
            // other token gets a null list.
            CommonServiceResponse<List<AlbumViewModel>> _List = _Service.GetAlbumList_ToWriteNFC(With(WriterToken, new NFCCardVeiwModel()));

            Assert.Equal(1, _List.Result);
            Assert.Equal(new[] { 1, 2, 3 }, _List.Result_value.Select(a => a.AlbumId));
            Assert.Equal("https://example.com/album/p9Xs4dFg6Hj2", _List.Result_value[2].NFC_URL);
            Assert.Null(_Service.GetAlbumList_ToWriteNFC(With("other", new NFCCardVeiwModel())).Result_value);
        }

        [Fact]
        public void SaveNFCAlbumLinkDetailLetsTheCardKeyOpenTheAlbum()
        {
            // After linking, the fresh key alone opens album 3 and AlbumNId carries the new card
            // id. The writer's list only has to show an AlbumNId at least that large, because
            // other links to album 3 may carry higher card ids.
            string _Uid = Fresh(), _Key = Fresh();
            long _CardId = SaveCard(_Uid);

            CommonServiceResponse<long> _Linked = Link(_Uid, 3, _Key);
            AlbumViewModel _Opened = _Service.GetAlbumDetailByHashKey(new AlbumRequestViewModel { HashKey = _Key }).Result_value;
            AlbumViewModel _ToWrite = _Service.GetAlbumList_ToWriteNFC(With(WriterToken, new NFCCardVeiwModel())).Result_value.Single(a => a.AlbumId == 3);

            Assert.Equal(_CardId, _Linked.Result_value);
            Assert.Equal(3, _Opened.AlbumId);
            Assert.Equal(_CardId, _Opened.AlbumNId);
            Assert.True(_ToWrite.AlbumNId >= _CardId);
        }

        [Fact]
        public void SaveNFCAlbumLinkDetailChecksCardAlbumAndKey()
        {
            string _Uid = Fresh(), _Key = Fresh();
            SaveCard(_Uid);
            string _Other = Fresh();
            SaveCard(_Other);
            Link(_Uid, 1, _Key);

            // Error codes checked after card _Uid is linked to album 1: linking that card again
            // gives 114, an unsaved UID gives 113 and an unknown album gives 111. A key already
            // used by a link gives 115, both for this run's key and for another fixed key the test
            // expects to be taken. An empty key gives 102.
            Assert.Equal(114, Link(_Uid, 2, Fresh()).Error_value.ErrorCode);
            Assert.Equal(113, Link(Fresh(), 2, Fresh()).Error_value.ErrorCode);
            Assert.Equal(111, Link(_Other, 999999, Fresh()).Error_value.ErrorCode);
            Assert.Equal(115, Link(_Other, 2, _Key).Error_value.ErrorCode);
            Assert.Equal(115, Link(_Other, 2, "h7Qk2mZx9Lp4").Error_value.ErrorCode);
            Assert.Equal(102, Link(_Other, 2, "").Error_value.ErrorCode);
        }
    }
}
