/*
 * Tests for artist profiles and the patronage around them: creating and editing profiles,
 * publishing, finding, recent views, following, donation plans, donations, band member requests
 * and message windows. Small helpers wrap the form and token requests and hand back ids, so a test
 * can chain them: create a profile (usually published), add plans to it, then donate to a plan.
 * Many checks compare the refusal's ErrorCode, for example 102 for bad input, 103 for a missing
 * record, 105 for another member's profile and 112 for a profile the caller may not read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Patronage;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Every test works through a service object held in a field and accounts signed in by the
    /// shared test helpers.
    /// </summary>
    public class PatronageTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test gets its own
        /// service object.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// The bytes are plain text and not a real image. The checks on the stored picture depend
        /// only on the file name "pic.png", for example its URL ending in ".png".
        /// </summary>
        private static readonly byte[] _Picture = Encoding.UTF8.GetBytes("not really a png");

        /// <summary>
        /// Builds a paged request and puts an empty filter in place of a null one. GetMyArtistList
        /// refuses a request with no filter at all (error 101, checked in the follow test), so
        /// every paged call goes through here.
        /// </summary>
        private static CommonServiceRequestWithToken<CommonPagingFilterRequest<ModuleIdRequestModel>> Page(string Token, int PageIndex, ModuleIdRequestModel Filter = null)
        {
            return With(Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = PageIndex, Filter = Filter ?? new ModuleIdRequestModel() });
        }

        /// <summary>
        /// Sends the profile form with ArtistProfileId 0 to create a profile, or with an existing
        /// id to edit one. With a file it sets UseProfilePic 0 and IsProfilePicChanged 1. Without a
        /// file it sets UseProfilePic 1 and IsProfilePicChanged 0, so the stored picture is left as
        /// it is.
        /// </summary>
        private CommonServiceResponse<ArtistProfileViewModel> Save(string Token, long ArtistProfileId, string Title, bool WithFile = false, string Skills = "Guitar, Vocals")
        {
            return _Service.CreateArtistProfile(Form(WithFile ? _Picture : null, "pic.png", "AuthenticationToken", Token, "ArtistProfileId", ArtistProfileId.ToString(), "Title", Title,
                "MyStatus", "On tour", "Header", "Hello", "Details", "About " + Title, "EnableMessage", "1", "EnableDonation", "1",
                "UseProfilePic", WithFile ? "0" : "1", "IsProfilePicChanged", WithFile ? "1" : "0", "Skills", Skills));
        }

        /// <summary>
        /// Creates a profile, asserts that the save succeeded, and publishes it unless told not to.
        /// It returns the new profile's id.
        /// </summary>
        internal long NewArtist(string Token, string Title, bool Publish = true, string Skills = "Guitar, Vocals")
        {
            CommonServiceResponse<ArtistProfileViewModel> _Saved = Save(Token, 0, Title, false, Skills);
            Assert.Equal(1, _Saved.Result);
            if (Publish)
            {
                // "this." is needed because the bool parameter named Publish hides the Publish
                // method inside this method.
                Assert.True(this.Publish(Token, _Saved.Result_value.ArtistProfileId, 1));
            }
            return _Saved.Result_value.ArtistProfileId;
        }

        private bool Publish(string Token, long ArtistId, int Publish)
        {
            // Publish 1 publishes the profile and 0 unpublishes it. The helper reports success
            // only when Result is exactly 1.
            return _Service.PublishUnPublishPatronageBand(With(Token, new MakePublishUnPublishRequest { ModuleId = ArtistId, Module = CMModules.PATRONAGE, Publish = Publish })).Result == 1;
        }

        private ArtistProfileViewModel Detail(string Token, long ArtistId)
        {
            return _Service.GetArtistProfileDetail(With(Token, ArtistId)).Result_value;
        }

        /// <summary>
        /// The service answers with all of the profile's plans, so the new plan is found by its
        /// title. Plan titles must therefore be unique within a profile in each test.
        /// </summary>
        private long NewPlan(string Token, long ArtistId, string Title, int Lutes, int MinMonths = 1)
        {
            CommonServiceResponse<List<DonationPlanViewModel>> _Plans = _Service.CreateEditDonationDetail(With(Token, new DonationPlanViewModel { ArtistProfileId = ArtistId, Title = Title, Description = "For " + Title, LutePerMonth = Lutes, MinMonthSupport = MinMonths, AmountPerMonth = 2.5f }));
            return _Plans.Result_value.Single(p => p.Title == Title).DonationPlanId;
        }

        /// <summary>
        /// Dates are Unix seconds and a month is counted as 30 days. For example, 3 months gives 3
        /// × 30 × 86400 = 7,776,000 seconds after now. The 30L keeps the sum in long arithmetic.
        /// ModuleId carries the plan id.
        /// </summary>
        private CommonServiceResponse<string> Donate(string Token, long PlanId, int Months, CMModules Module = CMModules.PATRONAGE)
        {
            long _Now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return _Service.AddDonationSubscription(With(Token, new BookArtistDonationViewModel { Module = Module, ModuleId = PlanId, BookingNote = "Keep going", StartDate = _Now, EndDate = _Now + Months * 30L * 86400, IsEndDateEntered = 1 }));
        }

        [Fact]
        public void CreateArtistProfileSavesAnUnpublishedProfileItsOwnerEdits()
        {
            var _User = Accounts.SignedIn(_Service);
            CommonServiceResponse<ArtistProfileViewModel> _Created = Save(_User.Token, 0, "The Foxes", true);
            long _Id = _Created.Result_value.ArtistProfileId;
            // Edits the same profile without a file and with a messy skills string, to check how
            // skills are cleaned.
            CommonServiceResponse<ArtistProfileViewModel> _Edited = Save(_User.Token, _Id, "The Red Foxes", false, "Drums,,Bass ");
            // No file is sent, but the form says to use the profile picture and that the picture
            // changed. The saved profile then has no picture URL.
            ArtistProfileViewModel _OwnPic = _Service.CreateArtistProfile(Form(null, null, "AuthenticationToken", _User.Token, "ArtistProfileId", _Id.ToString(), "Title", "Foxes", "UseProfilePic", "1", "IsProfilePicChanged", "1")).Result_value;
            ArtistProfileViewModel _Mine = Assert.Single(_Service.PatronageMyBandList(With(_User.Token, new ModuleIdRequestModel())).Result_value);

            Assert.Equal("The Foxes", _Created.Result_value.Title);
            Assert.EndsWith(".png", _Created.Result_value.ProfilePicURL);
            Assert.Equal(MediaType.Image, _Created.Result_value.TypeOfMedia);
            // "Guitar, Vocals" is stored as "Guitar,Vocals", so the spaces around each skill are
            // trimmed.
            Assert.Equal("Guitar,Vocals", _Created.Result_value.Skills);
            Assert.Equal(_User.UserId, _Created.Result_value.UserId);
            Assert.Equal(1, _Created.Result_value.EnableDonation);
            // Each saved profile comes back with the full list of 10 skill choices.
            Assert.Equal(10, _Created.Result_value.SkillMaster.Count);
            Assert.Equal("The Red Foxes", _Edited.Result_value.Title);
            // "Drums,,Bass " becomes "Drums,Bass": the empty entry is dropped and the trailing
            // space is trimmed.
            Assert.Equal("Drums,Bass", _Edited.Result_value.Skills);
            // An edit without a file keeps the picture URL from the first save.
            Assert.Equal(_Created.Result_value.ProfilePicURL, _Edited.Result_value.ProfilePicURL);
            Assert.Null(_OwnPic.ProfilePicURL);
            Assert.Equal(_Id, _Mine.ArtistProfileId);
            // A new profile starts unpublished, with Published equal to 0.
            Assert.Equal(0, _Mine.Published);
            // A title that is only a space is refused with error 102.
            Assert.Equal(102, Save(_User.Token, 0, " ").Error_value.ErrorCode);
        }

        [Fact]
        public void AnotherMembersProfileIsRefusedAndDraftsStayHidden()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            // The profile stays unpublished, so it is a draft that only its owner may read.
            long _Id = NewArtist(_Owner.Token, "Not yours", false);

            // Another member's edit gets 105. An id that does not exist gets 103, because the
            // record is missing rather than someone else's.
            Assert.Equal(105, Save(_Other.Token, _Id, "Mine now").Error_value.ErrorCode);
            Assert.Equal(103, Save(_Other.Token, _Id + 100000, "Missing").Error_value.ErrorCode);
            Assert.False(Publish(_Other.Token, _Id, 1));
            Assert.Equal(0, _Service.ArtistProfileFeaturesSettings(With(_Other.Token, new ArtistProfileFeatureSettings { ArtistProfileId = _Id })).Result);
            Assert.Equal(105, _Service.DeletePatronageBandProfile(With(_Other.Token, new MakePublishUnPublishRequest { ModuleId = _Id })).Error_value.ErrorCode);
            // Reading another member's unpublished profile is refused with 112, while its owner
            // can still read it.
            Assert.Equal(112, _Service.GetArtistProfileDetail(With(_Other.Token, _Id)).Error_value.ErrorCode);
            Assert.Equal("Not yours", Detail(_Owner.Token, _Id).Title);
        }

        [Fact]
        public void ArtistProfileMediaUpdateSetsTheBannerIntroductionAndPicture()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "With media");

            // Type 1 sets the banner. MediaType 1 is stored as an image, as the checks below
            // confirm.
            ArtistProfileViewModel _Banner = _Service.ArtistProfileMediaUpdate(Form(_Picture, "pic.png", "AuthenticationToken", _Owner.Token, "ArtistProfileId", _Id.ToString(), "Type", "1", "MediaType", "1")).Result_value;
            // Type 2 sets the introduction. MediaType 2 is stored as a video, and this update
            // leaves the banner already set in place.
            ArtistProfileViewModel _Intro = _Service.ArtistProfileMediaUpdate(Form(_Picture, "pic.png", "AuthenticationToken", _Owner.Token, "ArtistProfileId", _Id.ToString(), "Type", "2", "MediaType", "2")).Result_value;

            Assert.StartsWith("http", _Banner.ProfileBannerURL);
            Assert.EndsWith(".png", _Banner.ProfileBannerURL);
            Assert.Equal(MediaType.Image, _Banner.BannerMediaType);
            Assert.Null(_Banner.IntroductionMediaURL);
            Assert.Equal(_Banner.ProfileBannerURL, _Intro.ProfileBannerURL);
            Assert.EndsWith(".png", _Intro.IntroductionMediaURL);
            Assert.Equal(MediaType.Video, _Intro.IntroductionMediaType);
            // Three refusals: another member gets 101, an unknown Type 7 gets 101, and a request
            // with no file gets 102.
            Assert.Equal(101, _Service.ArtistProfileMediaUpdate(Form(_Picture, "pic.png", "AuthenticationToken", _Other.Token, "ArtistProfileId", _Id.ToString(), "Type", "1", "MediaType", "1")).Error_value.ErrorCode);
            Assert.Equal(101, _Service.ArtistProfileMediaUpdate(Form(_Picture, "pic.png", "AuthenticationToken", _Owner.Token, "ArtistProfileId", _Id.ToString(), "Type", "7", "MediaType", "1")).Error_value.ErrorCode);
            Assert.Equal(102, _Service.ArtistProfileMediaUpdate(Form(null, null, "AuthenticationToken", _Owner.Token, "ArtistProfileId", _Id.ToString(), "Type", "1", "MediaType", "1")).Error_value.ErrorCode);
        }

        [Fact]
        public void ArtistProfileFeaturesSettingsSwitchesMessagesAndDonations()
        {
            var _Owner = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Switches");

            // The settings arrive as bools but come back on the profile as the numbers 0 and 1.
            CommonServiceResponse<bool> _Set = _Service.ArtistProfileFeaturesSettings(With(_Owner.Token, new ArtistProfileFeatureSettings { ArtistProfileId = _Id, EnableMessage = false, EnableDonation = true }));
            ArtistProfileViewModel _Detail = Detail(_Owner.Token, _Id);

            Assert.True(_Set.Result_value);
            Assert.Equal(0, _Detail.EnableMessage);
            Assert.Equal(1, _Detail.EnableDonation);
            // A profile id that does not exist makes the call fail with Result 0.
            Assert.Equal(0, _Service.ArtistProfileFeaturesSettings(With(_Owner.Token, new ArtistProfileFeatureSettings { ArtistProfileId = _Id + 100000 })).Result);
        }

        [Fact]
        public void PublishDecidesWhatFindShowsAndDeleteRemovesTheProfile()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            // The same word goes into the profile title and into the search text, so the search
            // picks out this profile.
            string _Word = Word();
            long _Id = NewArtist(_Owner.Token, "Band " + _Word, false, "Violin");
            // Searches as a different member. The Skills argument lets each check below filter by
            // a comma-separated skills string.
            Func<string, List<ArtistProfileViewModel>> _Find = s => _Service.GetFindArtistList(Page(_Fan.Token, 1, new ModuleIdRequestModel { SearchText = _Word, Skills = s })).Result_value.SearchResult;

            // An unpublished profile does not show up in the search.
            Assert.Empty(_Find(null));
            Assert.True(Publish(_Owner.Token, _Id, 1));
            Assert.Equal(_Id, Assert.Single(_Find(null)).ArtistProfileId);
            // "Drums, violin" finds the profile stored with "Violin". One matching skill in the
            // list is enough, and the case of the letters does not matter.
            Assert.Single(_Find("Drums, violin"));
            Assert.Empty(_Find("Drums"));
            // The owner's own profile is left out of his own search.
            Assert.Empty(_Service.GetFindArtistList(Page(_Owner.Token, 1, new ModuleIdRequestModel { SearchText = _Word })).Result_value.SearchResult);
            Assert.Equal(1, _Service.PatronageMyBandList(With(_Owner.Token, new ModuleIdRequestModel())).Result_value.Single().Published);
            Assert.Equal(1, Detail(_Owner.Token, _Id).Published);

            Assert.True(Publish(_Owner.Token, _Id, 0));
            Assert.Empty(_Find(null));

            // Deleting returns 1. Afterwards the profile is gone from the owner's list, reading it
            // gives 112, and a second delete gives 103.
            Assert.Equal(1, _Service.DeletePatronageBandProfile(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Id })).Result_value);
            Assert.Empty(_Service.PatronageMyBandList(With(_Owner.Token, new ModuleIdRequestModel())).Result_value);
            Assert.Equal(112, _Service.GetArtistProfileDetail(With(_Owner.Token, _Id)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.DeletePatronageBandProfile(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Id })).Error_value.ErrorCode);
        }

        [Fact]
        public void FindListsComeInPagesOfTen()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            string _Skill = Word();
            // Twelve published profiles share one skill, so the skill filter returns exactly these
            // twelve.
            for (int i = 0; i < 12; i++)
            {
                NewArtist(_Owner.Token, "Artist " + i, true, _Skill);
            }

            var _First = _Service.GetFindArtistList(Page(_Fan.Token, 1, new ModuleIdRequestModel { Skills = _Skill })).Result_value;
            var _Second = _Service.GetFindArtistList(Page(_Fan.Token, 2, new ModuleIdRequestModel { Skills = _Skill })).Result_value;

            // Page 1 holds 10 profiles and page 2 the other 2. Each page reports 10 records per
            // page and 12 in total, and no profile appears on both pages.
            Assert.Equal(10, _First.SearchResult.Count);
            Assert.Equal(2, _Second.SearchResult.Count);
            Assert.Equal(10, _Second.RecordsPerPage);
            Assert.Equal(12, _Second.TotalRecords);
            Assert.Empty(_First.SearchResult.Select(a => a.ArtistProfileId).Intersect(_Second.SearchResult.Select(a => a.ArtistProfileId)));
        }

        [Fact]
        public void ReadingAProfileMakesItTheLatestInTheRecentList()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _First = NewArtist(_Owner.Token, "First");
            long _Second = NewArtist(_Owner.Token, "Second");
            long _Unseen = NewArtist(_Owner.Token, "Unseen");

            Assert.Equal("First", Detail(_Fan.Token, _First).Title);
            Assert.Equal("Second", Detail(_Fan.Token, _Second).Title);
            // GetArtistProfile with SubModuleId 1 returns the profile, but it does not add it to
            // the recent list checked below.
            Assert.Equal("Unseen", _Service.GetArtistProfile(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _Unseen, SubModuleId = 1 })).Result_value.Title);
            // The owner's read of his own profile is not recorded. The fan reads First a second
            // time, which moves First ahead of Second.
            Detail(_Owner.Token, _First);
            Detail(_Fan.Token, _First);
            var _Recent = _Service.GetRecentArtistList(With(_Fan.Token, new CommonPagingFilterRequest<long> { PageIndex = 1 })).Result_value;

            // The fan read First, Second and then First again. The list shows First then Second,
            // with a total of 2, so a repeated read does not add a second entry.
            Assert.Equal(new[] { _First, _Second }, _Recent.SearchResult.Select(a => a.ArtistProfileId));
            Assert.Equal(2, _Recent.TotalRecords);
            Assert.Empty(_Service.GetRecentArtistList(With(_Owner.Token, new CommonPagingFilterRequest<long> { PageIndex = 1 })).Result_value.SearchResult);
        }

        [Fact]
        public void ArtistFollowUnFollowAddsAndRemovesTheArtistFromMyArtists()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Followed");
            // Follow 1 follows the profile and Follow 0 unfollows it.
            Func<int, CommonServiceResponse<ArtistProfileViewModel>> _Follow = f => _Service.ArtistFollowUnFollow(With(_Fan.Token, new ArtistFollowUnFollowViewModel { ArtistProfileId = _Id, Follow = f }));

            ArtistProfileViewModel _Followed = _Follow(1).Result_value;
            Assert.True(_Followed.FollowedId > 0);
            // Following a second time returns the same FollowedId, so no second follow record is
            // made.
            Assert.Equal(_Followed.FollowedId, _Follow(1).Result_value.FollowedId);
            Assert.Equal(_Id, Assert.Single(_Service.GetMyArtistList(Page(_Fan.Token, 1)).Result_value.SearchResult).ArtistProfileId);
            // On the owner's patron list, a fan who only follows is marked as following and not as
            // a patron.
            PatronViewModel _Patron = Assert.Single(_Service.GetPatronList(Page(_Owner.Token, 1)).Result_value.SearchResult);
            Assert.True(_Patron.IsFollowing);
            Assert.False(_Patron.IsPatronage);

            // Unfollowing returns FollowedId 0 and removes the artist from My Artists.
            Assert.Equal(0, _Follow(0).Result_value.FollowedId);
            Assert.Empty(_Service.GetMyArtistList(Page(_Fan.Token, 1)).Result_value.SearchResult);
            // This paged request has no filter, and the service refuses it with 101.
            Assert.Equal(101, _Service.GetMyArtistList(With(_Fan.Token, new CommonPagingFilterRequest<ModuleIdRequestModel> { PageIndex = 1 })).Error_value.ErrorCode);
            // Unfollowing again fails, and the owner cannot follow his own profile.
            Assert.Equal(0, _Follow(0).Result);
            Assert.Equal(0, _Service.ArtistFollowUnFollow(With(_Owner.Token, new ArtistFollowUnFollowViewModel { ArtistProfileId = _Id, Follow = 1 })).Result);
        }

        [Fact]
        public void DonationPlansAreCreatedEditedAndDeletedByTheOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Planner");
            long _Bronze = NewPlan(_Owner.Token, _Id, "Bronze", 5);
            long _Silver = NewPlan(_Owner.Token, _Id, "Silver", 10, 3);

            // Editing by DonationPlanId keeps the plan order, with Bronze still first. The
            // returned list holds every plan of the profile.
            List<DonationPlanViewModel> _Edited = _Service.CreateEditDonationDetail(With(_Owner.Token, new DonationPlanViewModel { ArtistProfileId = _Id, DonationPlanId = _Bronze, Title = "Bronze & more", LutePerMonth = 6, MinMonthSupport = 2 })).Result_value;
            Assert.Equal(new[] { "Bronze & more", "Silver" }, _Edited.Select(p => p.Title));
            Assert.Equal(6, _Edited[0].LutePerMonth);
            // Silver's AmountPerMonth of 2.5 is unchanged by the edit to Bronze.
            Assert.Equal(2.5f, _Edited[1].AmountPerMonth);
            Assert.Equal(105, _Service.CreateEditDonationDetail(With(_Other.Token, new DonationPlanViewModel { ArtistProfileId = _Id, Title = "Gold", LutePerMonth = 1 })).Error_value.ErrorCode);
            // A plan with LutePerMonth 0 is refused with 102.
            Assert.Equal(102, _Service.CreateEditDonationDetail(With(_Owner.Token, new DonationPlanViewModel { ArtistProfileId = _Id, Title = "Free", LutePerMonth = 0 })).Error_value.ErrorCode);

            // For deletes, ModuleId is the plan id and SubModuleId is the profile id.
            Assert.Equal(105, _Service.DeleteDonationPlanDetail(With(_Other.Token, new ModuleIdRequestModel { ModuleId = _Silver, SubModuleId = _Id })).Error_value.ErrorCode);
            // Deleting returns the remaining plans, here only Silver. Deleting the same plan again
            // gives 103.
            Assert.Equal(_Silver, Assert.Single(_Service.DeleteDonationPlanDetail(With(_Owner.Token, new ModuleIdRequestModel { ModuleId = _Bronze, SubModuleId = _Id })).Result_value).DonationPlanId);
            Assert.Equal(103, _Service.DeleteDonationPlanDetail(With(_Owner.Token, new ModuleIdRequestModel { ModuleId = _Bronze, SubModuleId = _Id })).Error_value.ErrorCode);
            // Another member reading the published profile sees only the remaining plan.
            Assert.Equal("Silver", Assert.Single(Detail(_Other.Token, _Id).DonationPlans).Title);
        }

        [Fact]
        public void ADonationMakesThePatronShowInThePatronList()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Patron = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Supported");
            long _Plan = NewPlan(_Owner.Token, _Id, "Monthly", 8);

            // Donates for three months. Result_value holds the new donation id as a string, which
            // is parsed further down.
            CommonServiceResponse<string> _Donated = Donate(_Patron.Token, _Plan, 3);
            // SubModuleId restricts the patron list to this one profile.
            PatronViewModel _Listed = Assert.Single(_Service.GetPatronList(Page(_Owner.Token, 1, new ModuleIdRequestModel { SubModuleId = _Id })).Result_value.SearchResult);
            ArtistProfileViewModel _Detail = Detail(_Patron.Token, _Id);

            Assert.Equal(1, _Donated.Result);
            Assert.Equal(_Patron.UserId, _Listed.UserId);
            Assert.Equal("Supported", _Listed.DonateToBandTitle);
            Assert.True(_Listed.IsPatronage);
            Assert.False(_Listed.IsFollowing);
            Assert.True(_Listed.LastDonateDate > 0);
            PatronDonationViewModel _Donation = Assert.Single(_Listed.DonationList);
            Assert.Equal(long.Parse(_Donated.Result_value), _Donation.DonationId);
            Assert.Equal(8, _Donation.LutePerMonth);
            Assert.True(_Donation.EndDate > _Donation.StartDate);
            Assert.Equal(1, _Detail.PatronageCount);
            // MonthlyDonation is 8, the plan's LutePerMonth, and not its AmountPerMonth of 2.5.
            Assert.Equal(8f, _Detail.MonthlyDonation);
            // A patron who donated, without following, sees the artist in My Artists. The patron's
            // own patron list stays empty.
            Assert.Equal(_Id, Assert.Single(_Service.GetMyArtistList(Page(_Patron.Token, 1)).Result_value.SearchResult).ArtistProfileId);
            Assert.Empty(_Service.GetPatronList(Page(_Patron.Token, 1)).Result_value.SearchResult);
        }

        [Fact]
        public void ADonationFollowsThePlansRules()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Patron = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Strict");
            // The plan asks for at least 6 months of support.
            long _Plan = NewPlan(_Owner.Token, _Id, "Long", 4, 6);

            // All refused in turn: the owner donating to his own plan, 2 months below the 6-month
            // minimum, the BAND module in place of PATRONAGE, and an unknown plan (103).
            Assert.Equal(102, Donate(_Owner.Token, _Plan, 6).Error_value.ErrorCode);
            Assert.Equal(102, Donate(_Patron.Token, _Plan, 2).Error_value.ErrorCode);
            Assert.Equal(102, Donate(_Patron.Token, _Plan, 6, CMModules.BAND).Error_value.ErrorCode);
            Assert.Equal(103, Donate(_Patron.Token, _Plan + 100000, 6).Error_value.ErrorCode);
            Assert.Equal(1, Donate(_Patron.Token, _Plan, 6).Result);
            // A second donation from the same patron to the same plan is refused.
            Assert.Equal(102, Donate(_Patron.Token, _Plan, 6).Error_value.ErrorCode);
            // Once donations are switched off, even a member who has never donated is refused.
            _Service.ArtistProfileFeaturesSettings(With(_Owner.Token, new ArtistProfileFeatureSettings { ArtistProfileId = _Id, EnableMessage = true, EnableDonation = false }));
            Assert.Equal(102, Donate(Accounts.SignedIn(_Service).Token, _Plan, 6).Error_value.ErrorCode);
        }

        [Fact]
        public void ABandMemberRequestIsSentAndAnsweredByTheOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Player = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Looking for a drummer");
            // Sends an answer to a band member request as the member whose token is given.
            Func<string, ArtistBandMemberViewModel, CommonServiceResponse<ArtistProfileViewModel>> _Answer = (t, m) => _Service.ResponseToBandMemberRequest(With(t, m));

            ArtistProfileViewModel _Asked = _Service.SendBandMemberConnectRequest(With(_Player.Token, new ArtistBandMemberViewModel { ArtistId = _Id, Skills = "Drums", Description = "I play loud", BandMemberSince = 2019 })).Result_value;
            ArtistProfileViewModel _Seen = Detail(_Owner.Token, _Id);
            ArtistBandMemberViewModel _Request = Assert.Single(_Seen.BandMemberList);

            // The request is pending with status 1. The requester's copy of the profile carries no
            // member list, which only the owner sees.
            Assert.Equal(1, _Asked.BandMemberRequestStatus);
            Assert.Null(_Asked.BandMemberList);
            Assert.Equal(1, _Seen.PendingBandMemberRequestCount);
            Assert.Equal(_Player.UserId, _Request.UserId);
            Assert.Equal("I play loud", _Request.Description);
            // Asking again is refused, and so is the owner asking to join his own profile. A
            // member who is not the owner cannot answer (105).
            Assert.Equal(102, _Service.SendBandMemberConnectRequest(With(_Player.Token, new ArtistBandMemberViewModel { ArtistId = _Id })).Error_value.ErrorCode);
            Assert.Equal(102, _Service.SendBandMemberConnectRequest(With(_Owner.Token, new ArtistBandMemberViewModel { ArtistId = _Id })).Error_value.ErrorCode);
            Assert.Equal(105, _Answer(_Player.Token, new ArtistBandMemberViewModel { ArtistId = _Id, Id = _Request.Id, Status = 2 }).Error_value.ErrorCode);

            // Status 2 accepts the request. The pending count drops to 0, and the player sees
            // status 2 on the profile.
            ArtistProfileViewModel _Accepted = _Answer(_Owner.Token, new ArtistBandMemberViewModel { ArtistId = _Id, Id = _Request.Id, Status = 2 }).Result_value;
            Assert.Equal(2, Assert.Single(_Accepted.BandMemberList).Status);
            Assert.Equal(0, _Accepted.PendingBandMemberRequestCount);
            Assert.Equal(2, Detail(_Player.Token, _Id).BandMemberRequestStatus);
            // The request has already been answered, so a second answer gets 103.
            Assert.Equal(103, _Answer(_Owner.Token, new ArtistBandMemberViewModel { ArtistId = _Id, Id = _Request.Id, Status = 3 }).Error_value.ErrorCode);
        }

        [Fact]
        public void AMessageWindowIsOpenedOnceAndListedForBothSides()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _Id = NewArtist(_Owner.Token, "Write to us");
            long _Quiet = NewArtist(_Owner.Token, "No letters");
            // This second profile has messages switched off, so opening a window on it must fail.
            _Service.ArtistProfileFeaturesSettings(With(_Owner.Token, new ArtistProfileFeatureSettings { ArtistProfileId = _Quiet, EnableMessage = false, EnableDonation = true }));
            // Opens a window on profile a. ArtistUserId is the other side: the fan passes the
            // owner's id, and the owner passes the fan's id.
            Func<string, long, long, CommonServiceResponse<long>> _Open = (t, a, u) => _Service.CreateMessageWindow(With(t, new ArtistMessageWindowViewModel { ArtistProfileId = a, ArtistUserId = u }));

            long _Window = _Open(_Fan.Token, _Id, _Owner.UserId).Result_value;
            // Following makes the fan appear on the owner's patron list, where the window id is
            // checked.
            _Service.ArtistFollowUnFollow(With(_Fan.Token, new ArtistFollowUnFollowViewModel { ArtistProfileId = _Id, Follow = 1 }));
            // Posts comment type 1 into the window, using the window id as TopicId. The call
            // returns the service's Result.
            Func<string, long> _Write = t => _Service.CreateComment(Form(null, null, "AuthenticationToken", t, "CommentText", "Thanks!", "CommentType", "1", "TopicId", _Window.ToString(), "UserTimeStamp", "0")).Result;
            Assert.Equal(1, _Write(_Owner.Token));
            // A member who is not part of the window cannot write in it.
            Assert.Equal(0, _Write(Accounts.SignedIn(_Service).Token));
            AdvancedTopicViewModel _FanSees = Assert.Single(_Service.GetUserMessageWindowList(Page(_Fan.Token, 1)).Result_value.SearchResult);
            AdvancedTopicViewModel _OwnerSees = Assert.Single(_Service.GetUserMessageWindowList(Page(_Owner.Token, 1, new ModuleIdRequestModel { ModuleId = _Id })).Result_value.SearchResult);

            Assert.True(_Window > 0);
            // Opening again, by the fan with 0 or by the owner naming the fan, returns the same
            // window rather than a new one.
            Assert.Equal(_Window, _Open(_Fan.Token, _Id, 0).Result_value);
            Assert.Equal(_Window, _Open(_Owner.Token, _Id, _Fan.UserId).Result_value);
            Assert.Equal(_Window, _FanSees.TopicId);
            // The fan sees the window under the profile's title, with the owner as the other user.
            Assert.Equal("Write to us", _FanSees.OwnerName);
            Assert.Equal(_Owner.UserId, _FanSees.UserId);
            // The owner's comment counts as unread for the fan, but not for the owner who wrote
            // it.
            Assert.Equal(1, _FanSees.UnReadCommentCount);
            Assert.Equal("Thanks!", Assert.Single(_FanSees.LatestComment).CommentText);
            Assert.Equal(0, _OwnerSees.UnReadCommentCount);
            Assert.Equal(_Fan.UserId, _OwnerSees.UserId);
            Assert.Equal(_Window, Detail(_Fan.Token, _Id).MessageWindowId);
            Assert.Equal(_Window, Assert.Single(_Service.GetPatronList(Page(_Owner.Token, 1)).Result_value.SearchResult).MessageWindowId);
            // Filtering the owner's list with SubModuleId 2 returns no windows.
            Assert.Empty(_Service.GetUserMessageWindowList(Page(_Owner.Token, 1, new ModuleIdRequestModel { SubModuleId = 2 })).Result_value.SearchResult);
            // Three refused openings: a profile with messages off, the owner naming no fan, and
            // the fan naming himself.
            Assert.Equal(0, _Open(_Fan.Token, _Quiet, 0).Result);
            Assert.Equal(0, _Open(_Owner.Token, _Id, 0).Result);
            Assert.Equal(0, _Open(_Fan.Token, _Id, _Fan.UserId).Result);
        }
    }
}
