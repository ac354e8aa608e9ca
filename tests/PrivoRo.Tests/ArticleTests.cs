/*
 * Drives the article operations of CMService end to end with fresh users from Accounts.SignedIn,
 * so no test sees another test's rows. Add creates a draft and returns its id, Publish flips its
 * visibility, and Page and Id wrap the token with a paging filter or a single module id. The tests
 * follow one article from unpublished draft, through publishing that lets browse and search find
 * it, to reading, rating, favouring, deleting and the refusals another member meets. Unique words
 * from Word() in titles make a search match only the article the test just made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Read;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class ArticleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// service object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// A null Filter means no search word; the tests ask for pages from 1 upward, and page 2
        /// holds the records after the first ten.
        /// </summary>
        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<string>> Page(string Token, int PageIndex, string Filter = null)
        {
            return With(Token, new CommonPagingFilterRequest<string> { PageIndex = PageIndex, Filter = Filter });
        }

        /// <summary>
        /// Asserts Result is 1 before reading the id, so a failed add stops the test here rather
        /// than letting later calls run against an article that was never made. The fixed
        /// RelatedLink is what the first test reads back.
        /// </summary>
        private long Add(string Token, string Title, string Description = "Some text")
        {
            CommonServiceResponse<ModuleIdRequestModel> _Added = _Service.AddNewArticle(With(Token, new ReadDetailViewModel { ArticleTitle = Title, Description = Description, RelatedLink = "http://example.com/a" }));
            Assert.Equal(1, _Added.Result);
            return _Added.Result_value.ModuleId;
        }

        /// <summary>
        /// True only when Result is 1, so a refused toggle, as for another member's article, reads
        /// as false instead of failing the test. The flag enum is cast to the int the request field
        /// holds.
        /// </summary>
        private bool Publish(string Token, long ArticleId, PublishUnpublishFlag Flag)
        {
            return _Service.MakeArticlePublishUnPublish(With(Token, new MakePublishUnPublishRequest { ModuleId = ArticleId, Module = CMModules.Article, Publish = (int)Flag })).Result == 1;
        }

        [Fact]
        public void AddNewArticleSavesADraftOfItsAuthor()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = Add(_User.Token, "My first article");

            ReadDetailViewModel _Detail = _Service.GetManageArticleDetail(Id(_User.Token, _Id)).Result_value;
            List<ReadDetailViewModel> _Mine = _Service.GetUserArticleList(Page(_User.Token, 1)).Result_value.SearchResult;

            Assert.Equal("My first article", _Detail.ArticleTitle);
            Assert.Equal("http://example.com/a", _Detail.RelatedLink);
            Assert.Equal(_User.UserId, _Detail.OwnerId);
            // A new article starts unpublished, yet its author already sees it in his own list.
            Assert.Equal(0, _Detail.Publish);
            Assert.Equal(_Id, Assert.Single(_Mine).ArticleId);
            // A title made only of a space is refused with error code 102.
            Assert.Equal(102, _Service.AddNewArticle(With(_User.Token, new ReadDetailViewModel { ArticleTitle = " " })).Error_value.ErrorCode);
        }

        [Fact]
        public void UpdateArticleDetailChangesTheStoredArticle()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = Add(_User.Token, "Old title");

            // Only the article id, title and text are set; the id chooses which stored article
            // changes.
            CommonServiceResponse<bool> _Updated = _Service.UpdateArticleDetail(With(_User.Token, new ReadDetailViewModel { ArticleId = _Id, ArticleTitle = "New title", Description = "New text" }));
            ReadDetailViewModel _Detail = _Service.GetManageArticleDetail(Id(_User.Token, _Id)).Result_value;

            Assert.True(_Updated.Result_value);
            Assert.Equal("New title", _Detail.ArticleTitle);
            Assert.Equal("New text", _Detail.Description);
        }

        [Fact]
        public void DeleteArticleRemovesIt()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = Add(_User.Token, "Short lived");

            Assert.True(_Service.DeleteArticle(Id(_User.Token, _Id)).Result_value);

            // After deletion the manage detail and a second delete both answer 103, and the
            // author's own list is empty again.
            Assert.Equal(103, _Service.GetManageArticleDetail(Id(_User.Token, _Id)).Error_value.ErrorCode);
            Assert.Empty(_Service.GetUserArticleList(Page(_User.Token, 1)).Result_value.SearchResult);
            Assert.Equal(103, _Service.DeleteArticle(Id(_User.Token, _Id)).Error_value.ErrorCode);
        }

        [Fact]
        public void PublishDecidesWhatBrowseAndSearchShow()
        {
            var _User = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _Id = Add(_User.Token, "About " + _Word);

            // While the article is a draft, neither search by its unique word nor the list offered
            // for redeeming beats contains it.
            Assert.Equal(0, _Service.GetArticleListBySearch(Page(_User.Token, 1, _Word)).Result_value.TotalRecords);
            Assert.Empty(_Service.GetUserArticleList_RedeemBeat(Page(_User.Token, 1)).Result_value.SearchResult);

            Assert.True(Publish(_User.Token, _Id, PublishUnpublishFlag.Publish));
            // Assert.Single holds because the word from Word() is in this title only.
            Assert.Equal(_Id, Assert.Single(_Service.GetArticleListBySearch(Page(_User.Token, 1, _Word)).Result_value.SearchResult).ArticleId);
            Assert.Contains(_Service.GetArticleList(Page(_User.Token, 1)).Result_value.SearchResult, a => a.ArticleId == _Id);
            Assert.Equal(_Id, Assert.Single(_Service.GetUserArticleList_RedeemBeat(Page(_User.Token, 1)).Result_value.SearchResult).ArticleId);
            // The author's own list still has the single article, now with Publish 1.
            Assert.Equal(1, _Service.GetUserArticleList(Page(_User.Token, 1)).Result_value.SearchResult[0].Publish);

            // Unpublishing takes it out of search and browse again, the reverse of the steps
            // above.
            Assert.True(Publish(_User.Token, _Id, PublishUnpublishFlag.UnPublish));
            Assert.Empty(_Service.GetArticleListBySearch(Page(_User.Token, 1, _Word)).Result_value.SearchResult);
            Assert.DoesNotContain(_Service.GetArticleList(Page(_User.Token, 1)).Result_value.SearchResult, a => a.ArticleId == _Id);
        }

        [Fact]
        public void ReadingAnArticleCountsAViewAndBecomesTheLastVisit()
        {
            var _Author = Accounts.SignedIn(_Service);
            var _Reader = Accounts.SignedIn(_Service);
            long _Id = Add(_Author.Token, "Worth a read");
            Publish(_Author.Token, _Id, PublishUnpublishFlag.Publish);

            // The reader's first read returns TotalViewCount 1. GetLastVisitArticleDetail needs no
            // article id (0 is passed) and returns what this reader last read; its count is 2, so
            // that call counts a view too.
            ReadDetailViewModel _Read = _Service.GetArticleDetail(Id(_Reader.Token, _Id)).Result_value;
            ReadDetailViewModel _Last = _Service.GetLastVisitArticleDetail(Id(_Reader.Token, 0)).Result_value;

            Assert.Equal("Worth a read", _Read.ArticleTitle);
            Assert.Equal(_Author.UserId, _Read.OwnerId);
            Assert.Equal(1, _Read.TotalViewCount);
            Assert.Equal(_Id, _Last.ArticleId);
            Assert.Equal(2, _Last.TotalViewCount);
            // The author never read an article, so he has no last visit and gets 103.
            Assert.Equal(103, _Service.GetLastVisitArticleDetail(Id(_Author.Token, 0)).Error_value.ErrorCode);
        }

        [Fact]
        public void AnArticlesRatingShowsInItsDetailAndLists()
        {
            var _Author = Accounts.SignedIn(_Service);
            var _Reader = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _Id = Add(_Author.Token, "Rated " + _Word);
            Publish(_Author.Token, _Id, PublishUnpublishFlag.Publish);
            // One rating of 4 from the reader; its response is not checked, the reads below show
            // it was stored.
            _Service.AddModuleRating(With(_Reader.Token, new RatingViewModel { Rating = 4, RatingTitle = "Fine", Module = CMModules.Article, ModuleId = _Id }));

            ReadDetailViewModel _Read = _Service.GetArticleDetail(Id(_Reader.Token, _Id)).Result_value;
            ReadDetailViewModel _Found = Assert.Single(_Service.GetArticleListBySearch(Page(_Reader.Token, 1, _Word)).Result_value.SearchResult);

            // With a single rating the average equals it: 4 / 1 = 4.
            Assert.Equal(4f, _Read.AvgRating);
            Assert.Equal("Fine", _Read.UserRating.RatingTitle);
            Assert.Equal(4f, _Found.AvgRating);
            Assert.Equal(4, _Found.UserRating.Rating);
            // UserRating is the caller's own rating: the author has not rated, so his detail has
            // none.
            Assert.Null(_Service.GetArticleDetail(Id(_Author.Token, _Id)).Result_value.UserRating);
        }

        [Fact]
        public void FavouritesAreAddedListedSearchedAndRemoved()
        {
            var _Author = Accounts.SignedIn(_Service);
            var _Reader = Accounts.SignedIn(_Service);
            string _Word = Word();
            long _First = Add(_Author.Token, "Cats " + _Word);
            long _Second = Add(_Author.Token, "Dogs");
            Publish(_Author.Token, _First, PublishUnpublishFlag.Publish);
            Publish(_Author.Token, _Second, PublishUnpublishFlag.Publish);

            long _Favourite = _Service.AddArticleInFavoriteList(Id(_Reader.Token, _First)).Result_value;
            // Adding the same article again returns the existing favourite id, and TotalRecords of
            // 2 below shows no duplicate row was made.
            Assert.Equal(_Favourite, _Service.AddArticleInFavoriteList(Id(_Reader.Token, _First)).Result_value);
            _Service.AddArticleInFavoriteList(Id(_Reader.Token, _Second));

            CommonPagingResultContainer<List<ReadDetailViewModel>> _All = _Service.GetUserFavoriteArticleList(Page(_Reader.Token, 1)).Result_value;
            ReadDetailViewModel _Found = Assert.Single(_Service.GetSearchFavoriteArticleList(Page(_Reader.Token, 1, _Word)).Result_value.SearchResult);
            Assert.Equal(2, _All.TotalRecords);
            Assert.Equal(_First, _Found.ArticleId);
            // Search and detail both carry the favourite id, the handle that removal takes.
            Assert.Equal(_Favourite, _Found.FavouriteId);
            Assert.Equal(_Favourite, _Service.GetArticleDetail(Id(_Reader.Token, _First)).Result_value.FavouriteId);

            // Removal is by favourite id, not article id; a second removal of the same id gets
            // 103.
            Assert.True(_Service.RemoveArticleFromFavoriteList(Id(_Reader.Token, _Favourite)).Result_value);
            Assert.Equal(_Second, Assert.Single(_Service.GetUserFavoriteArticleList(Page(_Reader.Token, 1)).Result_value.SearchResult).ArticleId);
            Assert.Equal(103, _Service.RemoveArticleFromFavoriteList(Id(_Reader.Token, _Favourite)).Error_value.ErrorCode);
        }

        [Fact]
        public void AnotherMembersArticleIsRefusedAndDraftsStayHidden()
        {
            var _Author = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = Add(_Author.Token, "Not yours");

            // Another member changing or deleting the article gets 105, and his publish attempt is
            // refused.
            Assert.Equal(105, _Service.UpdateArticleDetail(With(_Other.Token, new ReadDetailViewModel { ArticleId = _Id, ArticleTitle = "Mine now" })).Error_value.ErrorCode);
            Assert.Equal(105, _Service.DeleteArticle(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            Assert.False(Publish(_Other.Token, _Id, PublishUnpublishFlag.Publish));
            // The manage detail answers 103 to him, while the public detail succeeds with an empty
            // result, ArticleId 0, for the unpublished draft.
            Assert.Equal(103, _Service.GetManageArticleDetail(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            Assert.Equal(0, _Service.GetArticleDetail(Id(_Other.Token, _Id)).Result_value.ArticleId);
            Assert.Equal(103, _Service.AddArticleInFavoriteList(Id(_Other.Token, _Id)).Error_value.ErrorCode);
            // An id that does not exist gets 103, not 105, so the two codes tell a missing article
            // from someone else's.
            Assert.Equal(103, _Service.UpdateArticleDetail(With(_Other.Token, new ReadDetailViewModel { ArticleId = _Id + 100000, ArticleTitle = "x" })).Error_value.ErrorCode);

            // None of the refused calls changed the author's article.
            Assert.Equal("Not yours", _Service.GetManageArticleDetail(Id(_Author.Token, _Id)).Result_value.ArticleTitle);
        }

        [Fact]
        public void ListsComeInPagesOfTen()
        {
            var _User = Accounts.SignedIn(_Service);
            // Twelve articles fill one page of ten and leave two for page 2.
            for (int i = 0; i < 12; i++)
            {
                Add(_User.Token, "Article " + i);
            }

            CommonPagingResultContainer<List<ReadDetailViewModel>> _First = _Service.GetUserArticleList(Page(_User.Token, 1)).Result_value;
            CommonPagingResultContainer<List<ReadDetailViewModel>> _Second = _Service.GetUserArticleList(Page(_User.Token, 2)).Result_value;

            Assert.Equal(10, _First.SearchResult.Count);
            Assert.Equal(2, _Second.SearchResult.Count);
            Assert.Equal(10, _Second.RecordsPerPage);
            Assert.Equal(12, _Second.TotalRecords);
            // No id is on both pages, so page 2 starts where page 1 ends.
            Assert.Empty(_First.SearchResult.Select(a => a.ArticleId).Intersect(_Second.SearchResult.Select(a => a.ArticleId)));
        }

        [Fact]
        public void AnUploadedOrLinkedImageBecomesTheArticlesPicture()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = Add(_User.Token, "With a picture");
            // A hand-built multipart body with the boundary xyz and lower-case field names
            // authenticationtoken and articleid. The file bytes are plain text, yet the stored URL
            // ends in .png, the extension of the file name.
            string _Form = "--xyz\r\nContent-Disposition: form-data; name=\"authenticationtoken\"\r\n\r\n" + _User.Token
                + "\r\n--xyz\r\nContent-Disposition: form-data; name=\"articleid\"\r\n\r\n" + _Id
                + "\r\n--xyz\r\nContent-Disposition: form-data; name=\"file\"; filename=\"a.png\"\r\nContent-Type: image/png\r\n\r\nnot really a png\r\n--xyz--\r\n";

            CommonServiceResponse<MediaViewModel> _Uploaded = _Service.UpdateArticleImage(new MemoryStream(Encoding.ASCII.GetBytes(_Form)));
            Assert.Equal(1, _Uploaded.Result);
            Assert.EndsWith(".png", _Uploaded.Result_value.MediaURL);
            // The upload becomes the article's picture: PicURL equals the returned media URL.
            Assert.Equal(_Uploaded.Result_value.MediaURL, _Service.GetManageArticleDetail(Id(_User.Token, _Id)).Result_value.PicURL);

            UploadMediaRequest _Link = new UploadMediaRequest { Module = CMModules.Article, ModuleId = _Id, TypeOfMedia = MediaType.Image, MediaURL = "https://example.com/p.jpg" };
            // Linking a web image replaces the uploaded picture with the given URL as it stands.
            Assert.Equal(1, _Service.UpdateArticleImageFromWebsite(With(_User.Token, _Link)).Result);
            Assert.Equal("https://example.com/p.jpg", _Service.GetUserArticleList(Page(_User.Token, 1)).Result_value.SearchResult[0].PicURL);
            // Another member's link attempt returns Result 0 instead of an error response.
            Assert.Equal(0, _Service.UpdateArticleImageFromWebsite(With(_Other.Token, _Link)).Result);
        }
    }
}
