/*
 * Exercises the rating and report calls of CMService, with each test signing in fresh members so
 * their ratings do not collide. Of builds a rating, and With pairs it with a member's token. List
 * reads back page one of the ratings on a member's profile. The tests check the average returned
 * after each add or update and the order of the listing. They also check the error codes a member
 * gets for rating or reporting his own item, repeating one, naming an item that does not exist, or
 * sending a value out of range.
 */
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Common;
using PrivoRo.Models.Rating;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Ratings and reports of a member's profile (module User, his id).
    /// </summary>
    public class RatingTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test works through its
        /// own CMService object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Builds a rating aimed at a member's profile, so ModuleId and OwnerId both carry that
        /// member's id. The title holds an ampersand so the listing can show it comes back
        /// unchanged. RatingId stays 0 for an add and carries the existing id for an update or
        /// delete.
        /// </summary>
        private static RatingViewModel Of(long OwnerId, int Rating, long RatingId = 0)
        {
            return new RatingViewModel { RatingId = RatingId, Rating = Rating, RatingTitle = "Good & loud", RatingDescription = "Text", Module = CMModules.User, ModuleId = OwnerId, OwnerId = OwnerId };
        }

        /// <summary>
        /// Returns page one of the ratings on the given member's profile, read with the caller's
        /// token.
        /// </summary>
        private CommonPagingResultContainer<List<AdvancedRatingViewModel>> List(string Token, long OwnerId)
        {
            return _Service.GetModuleRatingList(With(Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1, Filter = new ModuleIdRequestModel { Module = CMModules.User, ModuleId = OwnerId } })).Result_value;
        }

        /// <summary>
        /// The average follows each add: Bob's 5 alone gives 5, and Cid's 2 then gives (5 + 2) / 2
        /// = 3.5. The listing comes newest first, so Cid precedes Bob and index 1 is Bob's rating.
        /// </summary>
        [Fact]
        public void RatingsAreAddedAveragedAndListed()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            var _Cid = Accounts.SignedIn(_Service);

            var _First = _Service.AddModuleRating(With(_Bob.Token, Of(_Ann.UserId, 5)));
            var _Second = _Service.AddModuleRating(With(_Cid.Token, Of(_Ann.UserId, 2)));

            Assert.True(_First.Result_value.RatingId > 0);
            Assert.Equal(5f, _First.Result_value.AvgRating);
            Assert.Equal(3.5f, _Second.Result_value.AvgRating);
            var _Listed = List(_Ann.Token, _Ann.UserId);
            Assert.Equal(2, _Listed.TotalRecords);
            Assert.Equal(new[] { _Cid.UserId, _Bob.UserId }, _Listed.SearchResult.Select(r => r.UserId));
            Assert.Equal("Good & loud", _Listed.SearchResult[1].RatingTitle);
            Assert.Equal(_Ann.UserId, _Listed.SearchResult[1].OwnerId);
        }

        /// <summary>
        /// After Bob changes his 5 to 1, the average over his 1 and Cid's 3 is (1 + 3) / 2 = 2. Cid
        /// can neither change nor delete Bob's rating, a second delete of the removed rating gets
        /// 103, and only Cid's rating is left on Ann's profile.
        /// </summary>
        [Fact]
        public void UpdateAndDeleteChangeOnlyTheMembersOwnRating()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            var _Cid = Accounts.SignedIn(_Service);
            long _BobsRating = _Service.AddModuleRating(With(_Bob.Token, Of(_Ann.UserId, 5))).Result_value.RatingId;
            _Service.AddModuleRating(With(_Cid.Token, Of(_Ann.UserId, 3)));

            var _Updated = _Service.UpdateModuleRating(With(_Bob.Token, Of(_Ann.UserId, 1, _BobsRating)));
            var _NotHis = _Service.UpdateModuleRating(With(_Cid.Token, Of(_Ann.UserId, 5, _BobsRating)));
            var _DeletedByCid = _Service.DeleteModuleRating(With(_Cid.Token, Of(_Ann.UserId, 0, _BobsRating)));
            var _Deleted = _Service.DeleteModuleRating(With(_Bob.Token, Of(_Ann.UserId, 0, _BobsRating)));
            var _Gone = _Service.DeleteModuleRating(With(_Bob.Token, Of(_Ann.UserId, 0, _BobsRating)));

            Assert.Equal(2f, _Updated.Result_value.AvgRating);
            Assert.Equal(0, _NotHis.Result);
            Assert.Equal(105, _DeletedByCid.Error_value.ErrorCode);
            Assert.True(_Deleted.Result_value);
            Assert.Equal(103, _Gone.Error_value.ErrorCode);
            Assert.Equal(_Cid.UserId, Assert.Single(List(_Ann.Token, _Ann.UserId).SearchResult).UserId);
        }

        /// <summary>
        /// Each refusal isolates one case. Bob's repeat rating of Ann gets 106, Ann rating her own
        /// profile gets 105, and a profile id of long.MaxValue gets 103. A rating of 6 on Bob's
        /// profile, which Ann has not rated yet, gets 102.
        /// </summary>
        [Fact]
        public void AMemberRatesAnotherMembersExistingItemOnceFromOneToFive()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            _Service.AddModuleRating(With(_Bob.Token, Of(_Ann.UserId, 4)));

            Assert.Equal(106, _Service.AddModuleRating(With(_Bob.Token, Of(_Ann.UserId, 3))).Error_value.ErrorCode);
            Assert.Equal(105, _Service.AddModuleRating(With(_Ann.Token, Of(_Ann.UserId, 3))).Error_value.ErrorCode);
            Assert.Equal(103, _Service.AddModuleRating(With(_Ann.Token, Of(long.MaxValue, 3))).Error_value.ErrorCode);
            Assert.Equal(102, _Service.AddModuleRating(With(_Ann.Token, Of(_Bob.UserId, 6))).Error_value.ErrorCode);
        }

        /// <summary>
        /// Reports follow the same rules as ratings: Bob's first report succeeds, his repeat gets
        /// 106, Ann reporting her own profile gets 105, and an id of long.MaxValue gets 103.
        /// </summary>
        [Fact]
        public void AMemberReportsAnotherMembersItemOnce()
        {
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            BlockDataViewModel _AnnsProfile = new BlockDataViewModel { ModuleType = CMModules.User, ModuleId = _Ann.UserId, ModuleOwnerId = _Ann.UserId };

            Assert.True(_Service.ReportData(With(_Bob.Token, _AnnsProfile)).Result_value);
            Assert.Equal(106, _Service.ReportData(With(_Bob.Token, _AnnsProfile)).Error_value.ErrorCode);
            Assert.Equal(105, _Service.ReportData(With(_Ann.Token, _AnnsProfile)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.ReportData(With(_Ann.Token, new BlockDataViewModel { ModuleType = CMModules.User, ModuleId = long.MaxValue })).Error_value.ErrorCode);
        }

        /// <summary>
        /// A teacher rating his own lesson and Bob rating the artist he created both get 105, while
        /// the crossed ratings succeed. Repointing the same lesson model at long.MaxValue then gets
        /// 103.
        /// </summary>
        [Fact]
        public void LessonsAndArtistProfilesAreRatedOnlyByOtherMembers()
        {
            var _Teacher = LearnTests.TeacherWithLesson(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            RatingViewModel _Lesson = new RatingViewModel { Rating = 4, Module = CMModules.LearnLesson, ModuleId = _Teacher.LessonId };
            RatingViewModel _Artist = new RatingViewModel { Rating = 4, Module = CMModules.PATRONAGE, ModuleId = new PatronageTests().NewArtist(_Bob.Token, "Solo") };

            Assert.Equal(105, _Service.AddModuleRating(With(_Teacher.Token, _Lesson)).Error_value.ErrorCode);
            Assert.Equal(105, _Service.AddModuleRating(With(_Bob.Token, _Artist)).Error_value.ErrorCode);
            Assert.Equal(1, _Service.AddModuleRating(With(_Bob.Token, _Lesson)).Result);
            Assert.Equal(1, _Service.AddModuleRating(With(_Teacher.Token, _Artist)).Result);
            _Lesson.ModuleId = long.MaxValue;
            Assert.Equal(103, _Service.AddModuleRating(With(_Bob.Token, _Lesson)).Error_value.ErrorCode);
        }
    }
}
