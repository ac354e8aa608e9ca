/*
 * Drives the band operations of CMService: the seeded category tree, adding, updating and deleting
 * a band with its member list, publishing, last visit, favourites, leaving a band and media
 * uploads. Band builds a request in seeded category 1 with a chosen sub category and member ids,
 * Add posts it and returns the new id, and Page, Filter, Gallery and Form wrap the token with
 * paging, category filters, media filters or a raw multipart body. Each test makes its own users
 * and unique words, so lists and searches see only its bands. A missing or hidden band makes the
 * detail calls answer 112.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PrivoRo.Models.Band;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class BandTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Filter is an empty string here, where the article tests' Page passes null.
        /// </summary>
        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> Page(string Token, int PageIndex = 1)
        {
            return With(Token, new CommonPagingFilterRequest<string> { PageIndex = PageIndex, Filter = "" });
        }

        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<BandFilterRequest>> Filter(string Token, int CategoryId, string Search = null, params int[] SubCategoryIds)
        {
            // An empty sub category list does not hide the band from search, and category 0 with a
            // word finds it in the favourite search, so 0 there does not narrow by category.
            return With(Token, new CommonPagingFilterRequest<BandFilterRequest> { PageIndex = 1, Filter = new BandFilterRequest { BandCategoryId = CategoryId, BandSubCategoryId = SubCategoryIds.ToList(), SearchString = Search } });
        }

        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> Gallery(string Token, long BandId, MediaType Type = 0)
        {
            // MediaType left at 0 lists every type; the upload test gets both its image and its
            // audio back with it.
            return With(Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1, Filter = new ModuleIdRequestModel { ModuleId = BandId, MediaType = Type } });
        }

        // Seeded: category 1 Rock (sub categories 1 Classic Rock, 2 Punk, 3 Metal), 2 Jazz (4, 5), 3 Pop (6, 7).
        internal static BandDetailViewModel Band(string Title, int SubCategoryId = 2, params long[] MemberIds)
        {
            // The description with & and angle brackets comes back unchanged, and each member is
            // named Member followed by his id, as the tests compare.
            return new BandDetailViewModel { BandTitle = Title, BandDescription = "Loud & <proud>", CategoryId = 1, SubCategoryId = SubCategoryId,
                BandMemberList = MemberIds.Select(m => new BandMemberViewModel { UserId = m, UserName = "Member " + m }).ToList() };
        }

        internal long Add(string Token, BandDetailViewModel Detail)
        {
            // Asserts Result is 1 so later steps never work on a band that was not added;
            // Result_value is the new band id.
            CommonServiceResponse<long> _Added = _Service.AddBandDetail(With(Token, Detail));
            Assert.Equal(1, _Added.Result);
            return _Added.Result_value;
        }

        private bool Publish(string Token, long BandId, PublishUnpublishFlag Flag)
        {
            // True only for Result 1, so a refused toggle reads as false rather than failing the
            // test.
            return _Service.MakeBandPublishUnPublish(With(Token, new MakePublishUnPublishRequest { ModuleId = BandId, Module = CMModules.BAND, Publish = (int)Flag })).Result == 1;
        }

        private static MemoryStream Form(string Token, long BandId, string MediaType, string FileName)
        {
            // Boundary xyz with lower-case field names. The mediatype part is left out when
            // MediaType is null, as for the profile picture. The file bytes are plain text; the
            // stored URL still takes the file name's extension, as the .png check shows.
            string _Form = "--xyz\r\nContent-Disposition: form-data; name=\"authenticationtoken\"\r\n\r\n" + Token
                + "\r\n--xyz\r\nContent-Disposition: form-data; name=\"bandid\"\r\n\r\n" + BandId
                + (MediaType == null ? "" : "\r\n--xyz\r\nContent-Disposition: form-data; name=\"mediatype\"\r\n\r\n" + MediaType)
                + "\r\n--xyz\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + FileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\nsome bytes\r\n--xyz--\r\n";
            return new MemoryStream(Encoding.ASCII.GetBytes(_Form));
        }

        [Fact]
        public void CategoriesAndSubCategoriesAreListedAndSearched()
        {
            var _User = Accounts.SignedIn(_Service);

            BandCategoryViewModel _Rock = _Service.GetBandCategorySubCategoryList(With(_User.Token, "")).Result_value.Single(c => c.CategoryId == 1);
            List<BandSubCategoryViewModel> _Jazz = _Service.GetBandAllSubCategoryOfCategoryList(With(_User.Token, new FilterSubCategoryList { CategoryId = 2 })).Result_value;
            List<BandSubCategoryViewModel> _Pop = _Service.SearchBandSubCategoryList(With(_User.Token, new FilterSubCategoryList { CategoryId = 0, SearchData = "pop" })).Result_value;

            Assert.Equal("Rock", _Rock.CategoryName);
            Assert.Equal(3, _Rock.TotalSubCategory);
            // Sub categories come back by name, not by id: Classic Rock 1, Metal 3, Punk 2.
            Assert.Equal(new[] { "Classic Rock", "Metal", "Punk" }, _Rock.SubCategories.Select(s => s.SubCategoryName));
            // Listing by category 2 returns only Jazz's two, Bebop and Swing.
            Assert.Equal(new[] { "Bebop", "Swing" }, _Jazz.Select(s => s.SubCategoryName));
            Assert.Equal(new[] { 7, 6 }, _Pop.Select(s => s.SubCategoryId));
        }

        [Fact]
        public void AddBandDetailSavesADraftWithItsMembers()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Member = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("The Testers", 2, _Member.UserId));

            BandDetailViewModel _Mine = Assert.Single(_Service.GetUserBandList(Page(_Owner.Token)).Result_value.SearchResult);
            // The member's overview lists the band under bands he belongs to, not under bands he
            // owns.
            MyBandDetailViewModel _Overview = _Service.GetMyBandDetail(With(_Member.Token, "")).Result_value;

            Assert.Equal(_Id, _Mine.BandId);
            Assert.Equal("The Testers", _Mine.BandTitle);
            Assert.Equal("Loud & <proud>", _Mine.BandDescription);
            Assert.Equal("Punk", _Mine.SubCategoryName);
            // A new band is a draft with Publish 0, yet its owner lists it.
            Assert.Equal(0, _Mine.Publish);
            Assert.Equal(_Owner.UserId, _Mine.BandOwnerId);
            Assert.Equal("Member " + _Member.UserId, Assert.Single(_Mine.BandMemberList).UserName);
            Assert.Empty(_Overview.UserBand.SearchResult);
            Assert.Equal(_Id, Assert.Single(_Overview.UserBandMember.SearchResult).BandId);
        }

        [Fact]
        public void UpdateBandDetailChangesTheStoredBand()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _First = Accounts.SignedIn(_Service);
            var _Second = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Old name", 2, _First.UserId));

            BandDetailViewModel _Changed = Band("New name", 3, _Second.UserId);
            _Changed.BandId = _Id;
            // The update carries a new title, sub category 3 and a member list with only the
            // second user.
            Assert.True(_Service.UpdateBandDetail(With(_Owner.Token, _Changed)).Result_value);

            BandDetailViewModel _Detail = _Service.GetBandDetail(Id(_Owner.Token, _Id)).Result_value;
            Assert.Equal("New name", _Detail.BandTitle);
            Assert.Equal("Metal", _Detail.SubCategoryName);
            // The member list is replaced, not merged: only the second user remains and the first
            // no longer lists the band as his.
            Assert.Equal(_Second.UserId, Assert.Single(_Detail.BandMemberList).UserId);
            Assert.Empty(_Service.GetUserBandMemberList(Page(_First.Token)).Result_value.SearchResult);
        }

        [Fact]
        public void DeleteBandDetailRemovesIt()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Short lived"));

            Assert.True(_Service.DeleteBandDetail(Id(_Owner.Token, _Id)).Result_value);

            Assert.Empty(_Service.GetUserBandList(Page(_Owner.Token)).Result_value.SearchResult);
            // Once deleted, the detail gives 112 and a second delete gives 103.
            Assert.Equal(112, _Service.GetBandDetail(Id(_Owner.Token, _Id)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.DeleteBandDetail(Id(_Owner.Token, _Id)).Error_value.ErrorCode);
        }

        [Fact]
        public void PublishDecidesWhatBrowseSearchAndPromotionSee()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _Id = Add(_Owner.Token, Band("Band " + _Word, 3));
            // Promotion request with the band id as a string; redeeming it for an unpublished band
            // gets 103, and the same request succeeds once published.
            RedeemBeatRequestModel _Promote = new RedeemBeatRequestModel { RedeemBeatMasterId = 1, ItemToPromote = _Id.ToString() };

            Assert.Equal(0, _Service.SearchBandThumbnailViewList(Filter(_Other.Token, 1, _Word)).Result_value.TotalRecords);
            Assert.Empty(_Service.GetUserBandList_RedeemBeat(Page(_Owner.Token)).Result_value.SearchResult);
            Assert.Equal(103, _Service.RedeemBeats(With(_Owner.Token, _Promote)).Error_value.ErrorCode);

            Assert.True(Publish(_Owner.Token, _Id, PublishUnpublishFlag.Publish));
            Assert.Equal(_Id, Assert.Single(_Service.SearchBandThumbnailViewList(Filter(_Other.Token, 1, _Word)).Result_value.SearchResult).BandId);
            // Category 2 does not hold the band, so the same word finds nothing there.
            Assert.Empty(_Service.SearchBandThumbnailViewList(Filter(_Other.Token, 2, _Word)).Result_value.SearchResult);
            // Sub category 3 holds it, sub categories 1 and 2 do not.
            Assert.Contains(_Service.GetBandThumbnailViewList(Filter(_Other.Token, 1, null, 3)).Result_value.SearchResult, b => b.BandId == _Id);
            Assert.DoesNotContain(_Service.GetBandThumbnailViewList(Filter(_Other.Token, 1, null, 1, 2)).Result_value.SearchResult, b => b.BandId == _Id);
            Assert.Equal(_Id, Assert.Single(_Service.GetUserBandList_RedeemBeat(Page(_Owner.Token)).Result_value.SearchResult).BandId);
            // Published, the band appears in the promotion list and redeeming for it returns
            // Result 1.
            Assert.Equal(1, _Service.RedeemBeats(With(_Owner.Token, _Promote)).Result);

            Assert.True(Publish(_Owner.Token, _Id, PublishUnpublishFlag.UnPublish));
            // After unpublishing, neither search across category 0 nor browse shows it.
            Assert.Empty(_Service.SearchBandThumbnailViewList(Filter(_Other.Token, 0, _Word)).Result_value.SearchResult);
            Assert.DoesNotContain(_Service.GetBandThumbnailViewList(Filter(_Other.Token, 0)).Result_value.SearchResult, b => b.BandId == _Id);
        }

        [Fact]
        public void ReadingABandMakesItTheLastVisit()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Reader = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Worth a listen"));
            Publish(_Owner.Token, _Id, PublishUnpublishFlag.Publish);

            // Before reading any band the reader has no last visit, so 112.
            Assert.Equal(112, _Service.GetLastVisitBandDetail(Id(_Reader.Token, 0)).Error_value.ErrorCode);
            BandDetailViewModel _Read = _Service.GetBandDetail(Id(_Reader.Token, _Id)).Result_value;
            BandDetailViewModel _Last = _Service.GetLastVisitBandDetail(Id(_Reader.Token, 0)).Result_value;

            Assert.Equal("Worth a listen", _Read.BandTitle);
            Assert.Equal(_Owner.UserId, _Read.BandOwnerId);
            // Test is the first name Accounts.SignUp gives every user.
            Assert.Equal("Test", _Read.BandOwnerName);
            Assert.Equal(_Id, _Last.BandId);
        }

        [Fact]
        public void FavouritesAreAddedListedSearchedAndRemoved()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _First = Add(_Owner.Token, Band("Cats " + _Word));
            long _Second = Add(_Owner.Token, Band("Dogs"));
            Publish(_Owner.Token, _First, PublishUnpublishFlag.Publish);
            Publish(_Owner.Token, _Second, PublishUnpublishFlag.Publish);

            long _Favourite = _Service.AddBandToFavoriteList(Id(_Fan.Token, _First)).Result_value;
            // A second add of the same band returns the same favourite id; TotalRecords 2 below
            // shows no duplicate.
            Assert.Equal(_Favourite, _Service.AddBandToFavoriteList(Id(_Fan.Token, _First)).Result_value);
            _Service.AddBandToFavoriteList(Id(_Fan.Token, _Second));

            CommonPagingResultContainer<List<BandBasicDetailViewModel>> _All = _Service.GetUserFavoriteBandList(Page(_Fan.Token)).Result_value;
            BandBasicDetailViewModel _Found = Assert.Single(_Service.SearchFavoriteBandList(Filter(_Fan.Token, 0, _Word)).Result_value.SearchResult);
            Assert.Equal(2, _All.TotalRecords);
            Assert.Equal(_First, _Found.BandId);
            Assert.Equal(_Favourite, _Found.FavouriteId);
            Assert.Equal(_Favourite, _Service.GetBandDetail(Id(_Fan.Token, _First)).Result_value.FavouriteId);

            // Unlike articles, a band favourite is removed by band id, and after it the band's
            // detail shows FavouriteId 0.
            Assert.True(_Service.RemoveBandFromFavoriteList(Id(_Fan.Token, _First)).Result_value);
            Assert.Equal(_Second, Assert.Single(_Service.GetUserFavoriteBandList(Page(_Fan.Token)).Result_value.SearchResult).BandId);
            Assert.Equal(0, _Service.GetBandDetail(Id(_Fan.Token, _First)).Result_value.FavouriteId);
        }

        [Fact]
        public void AMemberLeavesABandOnlyOnce()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Member = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Trio", 2, _Member.UserId));

            // The member leaves with his own token and the band id; the owner's detail then has no
            // members.
            Assert.True(_Service.RemoveFromBandMemberList(Id(_Member.Token, _Id)).Result_value);

            Assert.Empty(_Service.GetUserBandMemberList(Page(_Member.Token)).Result_value.SearchResult);
            Assert.Empty(_Service.GetBandDetail(Id(_Owner.Token, _Id)).Result_value.BandMemberList);
            // Leaving again returns Result 0 rather than an error code.
            Assert.Equal(0, _Service.RemoveFromBandMemberList(Id(_Member.Token, _Id)).Result);
        }

        [Fact]
        public void PicturesAreUploadedListedByTypeAndDeleted()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Photogenic"));

            // The profile picture goes without a mediatype part; gallery uploads use mediatype 1
            // for an image and 2 for audio, as the type list checks.
            CommonServiceResponse<MediaViewModel> _Profile = _Service.UpdateUserBandProfilePic(Form(_Owner.Token, _Id, null, "p.png"));
            MediaViewModel _Image = _Service.AddBandImage(Form(_Owner.Token, _Id, "1", "a.jpg")).Result_value;
            MediaViewModel _Audio = _Service.AddBandImage(Form(_Owner.Token, _Id, "2", "b.mp3")).Result_value;

            Assert.Equal(1, _Profile.Result);
            Assert.EndsWith(".png", _Profile.Result_value.MediaURL);
            Assert.Equal(_Profile.Result_value.MediaURL, _Service.GetBandDetail(Id(_Owner.Token, _Id)).Result_value.PicURL);
            // The gallery lists the image and the audio in that order and not the profile picture;
            // filtering by AUDIO leaves one.
            Assert.Equal(new[] { MediaType.IMAGE, MediaType.AUDIO }, _Service.GetUserBandImagesList(Gallery(_Owner.Token, _Id)).Result_value.SearchResult.Select(m => m.MediaType).ToArray());
            Assert.Equal(_Audio.MediaId, Assert.Single(_Service.GetUserBandImagesList(Gallery(_Owner.Token, _Id, MediaType.AUDIO)).Result_value.SearchResult).MediaId);
            // Others see no media of an unpublished band; after publishing they see both items.
            Assert.Empty(_Service.GetBandImagesList(Gallery(_Other.Token, _Id)).Result_value.SearchResult);
            Publish(_Owner.Token, _Id, PublishUnpublishFlag.Publish);
            Assert.Equal(2, _Service.GetBandImagesList(Gallery(_Other.Token, _Id)).Result_value.TotalRecords);

            // Another member's upload, profile change and delete each return Result 0.
            Assert.Equal(0, _Service.AddBandImage(Form(_Other.Token, _Id, "1", "c.jpg")).Result);
            // A non-numeric band id in the form built by Accounts.Form gets 101.
            Assert.Equal(101, _Service.AddBandImage(Accounts.Form(Encoding.ASCII.GetBytes("x"), "e.jpg", "authenticationtoken", _Owner.Token, "bandid", "first")).Error_value.ErrorCode);
            Assert.Equal(0, _Service.UpdateUserBandProfilePic(Form(_Other.Token, _Id, null, "d.png")).Result);
            Assert.Equal(0, _Service.DeleteBandImage(Id(_Other.Token, _Image.MediaId)).Result);
            // The owner deletes by media id, leaving the audio; the profile picture is untouched.
            Assert.True(_Service.DeleteBandImage(Id(_Owner.Token, _Image.MediaId)).Result_value);
            Assert.Equal(_Audio.MediaId, Assert.Single(_Service.GetBandImagesList(Gallery(_Other.Token, _Id)).Result_value.SearchResult).MediaId);
            Assert.Equal(_Profile.Result_value.MediaURL, _Service.GetBandDetail(Id(_Other.Token, _Id)).Result_value.PicURL);
        }

        [Fact]
        public void AnotherMembersBandIsRefusedAndDraftsStayHidden()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = Add(_Owner.Token, Band("Not yours"));
            BandDetailViewModel _Takeover = Band("Mine now");
            _Takeover.BandId = _Id;

            // Another member's update or delete gets 105, his publish is refused, and both detail
            // and last visit give him 112 for the unpublished band.
            Assert.Equal(105, _Service.UpdateBandDetail(With(_Other.Token, _Takeover)).Error_value.ErrorCode);
            Assert.Equal(105, _Service.DeleteBandDetail(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            Assert.False(Publish(_Other.Token, _Id, PublishUnpublishFlag.Publish));
            Assert.Equal(112, _Service.GetBandDetail(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            Assert.Equal(112, _Service.GetLastVisitBandDetail(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            // Favouring a band he cannot see gets 103.
            Assert.Equal(103, _Service.AddBandToFavoriteList(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            _Takeover.BandId = _Id + 100000;
            // The owner naming an id that does not exist gets 103, not 105.
            Assert.Equal(103, _Service.UpdateBandDetail(With(_Owner.Token, _Takeover)).Error_value.ErrorCode);

            // The title is still the original after all refused calls.
            Assert.Equal("Not yours", _Service.GetBandDetail(Id(_Owner.Token, _Id)).Result_value.BandTitle);
        }

        [Fact]
        public void ABandNeedsATitleAMatchingSubCategoryAndRealMembers()
        {
            var _Owner = Accounts.SignedIn(_Service);

            // A space-only title gives 102, and so does sub category 4, which is Jazz's and not
            // Rock's.
            Assert.Equal(102, _Service.AddBandDetail(With(_Owner.Token, Band(" "))).Error_value.ErrorCode);
            Assert.Equal(102, _Service.AddBandDetail(With(_Owner.Token, Band("Wrong genre", 4))).Error_value.ErrorCode);
            // A member id that matches no user gives 104, and none of the three attempts left a
            // band behind.
            Assert.Equal(104, _Service.AddBandDetail(With(_Owner.Token, Band("Ghosts", 2, _Owner.UserId + 100000))).Error_value.ErrorCode);
            Assert.Empty(_Service.GetUserBandList(Page(_Owner.Token)).Result_value.SearchResult);
        }

        [Fact]
        public void ListsComeInPagesOfTen()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // Twelve bands fill page 1 with ten and leave two on page 2.
            for (int i = 0; i < 12; i++)
            {
                Add(_Owner.Token, Band("Band " + i));
            }

            CommonPagingResultContainer<List<BandDetailViewModel>> _First = _Service.GetUserBandList(Page(_Owner.Token, 1)).Result_value;
            CommonPagingResultContainer<List<BandDetailViewModel>> _Second = _Service.GetUserBandList(Page(_Owner.Token, 2)).Result_value;

            Assert.Equal(10, _First.SearchResult.Count);
            Assert.Equal(2, _Second.SearchResult.Count);
            Assert.Equal(10, _Second.RecordsPerPage);
            Assert.Equal(12, _Second.TotalRecords);
            // The pages share no band id.
            Assert.Empty(_First.SearchResult.Select(b => b.BandId).Intersect(_Second.SearchResult.Select(b => b.BandId)));
        }
    }
}
