/*
 * Drives CMService through the learning features as a client would call it: teacher profiles,
 * lessons, series, join requests, tasks and the lists built from them. The internal static helpers
 * can be used anywhere in the test assembly. They build lesson forms and paging requests, and they
 * create a teacher, lesson, series or approved student with assertions that stop setup on any
 * refusal. Most tests build a teacher with TeacherWithLesson, then act as that teacher, a student
 * or another freshly signed-in user. They compare stored values or the exact sequence of error
 * codes returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Learn.Task;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Notification;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Teachers, lessons and series through the service as a client calls it.
    /// </summary>
    public class LearnTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// CMService instance. Users and data are still created fresh in each test rather than
        /// reset.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Unix seconds, captured once when the class is first used, so every test in a run shares
        /// it. All dates sent in forms are offsets from it in whole days of 86400 seconds.
        /// </summary>
        internal static readonly int Today = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Sent as the uploaded picture under the name pic.png. The tests only check the stored URL
        /// (prefix and .png ending), never the bytes.
        /// </summary>
        private static readonly byte[] _Picture = Encoding.UTF8.GetBytes("PNGDATA");

        /// <summary>
        /// Used both for paged lists and for calls whose filter is a plain value such as "", 0 or
        /// 2; the page index is one-based, as the second-page test shows.
        /// </summary>
        internal static CommonServiceRequestWithToken<CommonPagingFilterRequest<T>> Page<T>(string Token, int PageIndex, T Filter)
        {
            return With(Token, new CommonPagingFilterRequest<T> { PageIndex = PageIndex, Filter = Filter });
        }

        /// <summary>
        /// Skills pairs are category:subcategory, so "1:1,2:0" stores two skills that
        /// CreateTeacherProfileStoresTheProfile reads back in the same order. The default
        /// OpenForPrivate of 1 lets the private-lesson tests ask this teacher; passing 0 makes one
        /// that refuses.
        /// </summary>
        internal static long CreateTeacher(CMService Service, string Token, string Name = "Teacher T", int OpenForPrivate = 1)
        {
            CommonServiceResponse<long> _Created = Service.CreateTeacherProfile(Form(null, null, "AuthenticationToken", Token, "TeacherName", Name,
                "Description", "Teaches well", "TeachingSince", "2010", "ExpertiseId", "2", "IsOpenForPrivateLesson", OpenForPrivate.ToString(),
                "Skills", "1:1,2:0", "UseProfilePic", "1"));
            // Created throws on any refusal, so a failed setup reports the service's error code
            // and text instead of a bare equality failure.
            Assert.Equal(1, Created(_Created));
            return _Created.Result_value;
        }

        /// <summary>
        /// The throw expression lets the success path return 1 for Assert.Equal. A failure message
        /// is built from Error_value, so a non-success response is expected to carry one.
        /// </summary>
        private static int Created(CommonServiceResponse<long> Response)
        {
            return Response.Result == 1 ? 1 : throw new Exception(Response.Error_value.ErrorCode + " " + Response.Error_value.ErrorText);
        }

        /// <summary>
        /// The lesson form: one series from yesterday to a week ahead on every day, 10:00 to 11:00.
        /// </summary>
        internal static string[] LessonFields(string Token, string Name, params string[] Changes)
        {
            // StartDate yesterday means the series is already running when tests look at it. With
            // ClassesDays listing all seven days, every weekday flag such as SatClass is stored as
            // Yes.
            Dictionary<string, string> _Fields = new Dictionary<string, string>
            {
                { "AuthenticationToken", Token }, { "LessonName", Name }, { "Description", "About " + Name }, { "CategoryId", "1" },
                { "SubCategoryId", "2" }, { "LevelId", "1" }, { "GroupId", "3" }, { "IsLessonPrivate", "0" }, { "SeriesName", "Spring" },
                { "LocationId", "0" }, { "StartDate", (Today - 86400).ToString() }, { "EndDate", (Today + 7 * 86400).ToString() },
                { "TimingFrom", "600" }, { "TimingEnd", "660" }, { "RepeatTypeId", "1" }, { "ClassesDays", "1,2,3,4,5,6,7" },
                { "CostPerClass", "12.5" }, { "SeriesCost", "90" }, { "CurrencyId", "1" }, { "Discount", "0" }, { "TotalClass", "0" },
                { "BeatsAccepted", "1" }, { "BeatsForClasses", "2" }, { "BeatsPerClass", "5" }
            };
            // Changes holds name, value pairs. An existing field is overwritten, for example
            // LevelId to 0, and a new one is added, for example LessonId for UpdateLesson. An odd
            // count leaves a name without a value and throws IndexOutOfRangeException.
            for (int i = 0; i < Changes.Length; i += 2)
            {
                _Fields[Changes[i]] = Changes[i + 1];
            }
            // Flattens back into the alternating name, value shape that the other tests pass
            // straight to Form.
            return _Fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray();
        }

        /// <summary>
        /// Always uploads _Picture. Tests that need a lesson form without a file call
        /// Service.AddLesson with Form(null, null, ...) themselves.
        /// </summary>
        internal static long AddLesson(CMService Service, string Token, string Name, params string[] Changes)
        {
            CommonServiceResponse<long> _Added = Service.AddLesson(Form(_Picture, "pic.png", LessonFields(Token, Name, Changes)));
            Assert.Equal(1, Created(_Added));
            return _Added.Result_value;
        }

        /// <summary>
        /// Returns a bool instead of asserting, so callers can check both success and refusal; for
        /// example, publishing another teacher's lesson yields false.
        /// </summary>
        internal static bool Publish(CMService Service, string Token, long LessonId, int Flag = 1)
        {
            return Service.MakeLessonPublishUnPublish(With(Token, new MakePublishUnPublishRequest { ModuleId = LessonId, Module = CMModules.LearnLesson, Publish = Flag })).Result == 1;
        }

        /// <summary>
        /// Returns Result_value without looking at Result. For a lesson the caller may not manage,
        /// the tests expect an empty view whose LessonId is 0 rather than an error.
        /// </summary>
        internal static AdvancedLessonViewModel Manage(CMService Service, string Token, long LessonId)
        {
            return Service.GetManangeLessonDetail(With(Token, new ModuleIdRequestModel { ModuleId = LessonId })).Result_value;
        }

        /// <summary>
        /// A teacher with a published lesson of one series.
        /// </summary>
        internal static (string Token, long UserId, long LessonId, long SeriesId) TeacherWithLesson(CMService Service, string Name = "Guitar basics")
        {
            // The order matters: AddLesson is refused with 112 until the user has a teacher
            // profile, and the lesson must be published before other users can find it or join its
            // series.
            var _Teacher = Accounts.SignedIn(Service);
            CreateTeacher(Service, _Teacher.Token);
            long _LessonId = AddLesson(Service, _Teacher.Token, Name);
            Assert.True(Publish(Service, _Teacher.Token, _LessonId));
            // Assert.Single enforces that the lesson form creates exactly one series; that series
            // id is what the join and task tests use.
            return (_Teacher.Token, _Teacher.UserId, _LessonId, Assert.Single(Manage(Service, _Teacher.Token, _LessonId).SeriesList).SeriesId);
        }

        internal static CommonServiceResponse<SeriesRequestStatusViewModel> Join(CMService Service, string Token, long SeriesId)
        {
            return Service.StudentJoiningRequest(With(Token, new SeriesRequestViewModel { SeriesId = SeriesId }));
        }

        internal static CommonServiceResponse<SeriesRequestStatusViewModel> Approve(CMService Service, string Token, long JoinedRequestId)
        {
            // The request is named by StudentSeriesId, which carries the join request id returned
            // by Join, not the series id.
            return Service.StudentApproveRequest(With(Token, new SeriesRequestViewModel { StudentSeriesId = JoinedRequestId }));
        }

        /// <summary>
        /// A student whose request to join the teacher's series was approved.
        /// </summary>
        internal static (string Token, long UserId, long JoinedRequestId) ApprovedStudent(CMService Service, string TeacherToken, long SeriesId)
        {
            // A brand-new student per call. The status 2 asserted after approval is the approved
            // state that the later list and task tests depend on.
            var _Student = Accounts.SignedIn(Service);
            long _JoinId = Join(Service, _Student.Token, SeriesId).Result_value.JoinedRequestId;
            Assert.Equal(2, Approve(Service, TeacherToken, _JoinId).Result_value.RequestStatus);
            return (_Student.Token, _Student.UserId, _JoinId);
        }

        /// <summary>
        /// The teacher's view of a series; its approved, pending and rejected lists are what _Lists
        /// counts in RequestsMoveThroughTheStatesTheOperationsName.
        /// </summary>
        private SeriesStudentResponseViewModel Students(string Token, long SeriesId)
        {
            return _Service.GetSeriesStudentList(Page(Token, 1, new SeriesStudentsRequestViewModel { SeriesId = SeriesId })).Result_value;
        }

        [Fact]
        public void GetLearnCategorySubCategoryListListsTheSeededCategories()
        {
            var _User = Accounts.SignedIn(_Service);

            List<LearnCategoryViewModel> _Categories = _Service.GetLearnCategorySubCategoryList(With(_User.Token, "")).Result_value;

            // Relies on seeded reference data: category 1 named Guitar with subcategory 2, the
            // pair used by the lesson form and the find-teacher filter.
            LearnCategoryViewModel _Guitar = _Categories.Single(c => c.CategoryId == 1);
            Assert.Equal("Guitar", _Guitar.CategoryName);
            Assert.Contains(_Guitar.SubCategories, s => s.SubCategoryId == 2 && s.SubCategoryName == "Electric Guitar" && s.CategoryId == 1);
            Assert.True(_Categories.Count >= 5);
        }

        [Fact]
        public void CreateTeacherProfileStoresTheProfile()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = CreateTeacher(_Service, _User.Token, "Ann Teacher");

            // The empty payload means the profile is looked up from the token alone, so it belongs
            // to the signed-in user.
            TeacherProfileViewModel _Profile = _Service.GetTeacherProfileDetail(With(_User.Token, "")).Result_value;

            Assert.Equal(_Id, _Profile.TeacherProfileId);
            Assert.Equal("Ann Teacher", _Profile.TeacherName);
            // The form's Description field is read back as Brief, and TeachingSince comes back as
            // the number 2010.
            Assert.Equal("Teaches well", _Profile.Brief);
            Assert.Equal(2010, _Profile.TeachingSince);
            Assert.Equal(IsYesNo.Yes, _Profile.IsOpenForPrivateLesson);
            Assert.Equal(new[] { "1:1", "2:0" }, _Profile.Skills.Select(s => s.CategoryId + ":" + s.SubCategoryId));
        }
        [Fact]
        public void TeacherProfileRulesRefuseWhatTheyCheck()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _OthersProfile = CreateTeacher(_Service, _Other.Token);

            // The first three calls run before _User has a profile, so they test field checks.
            // CreateTeacher then gives the user a profile, so the fourth call tests the
            // one-profile-per-user rule.
            CommonServiceResponse<long> _NoName = _Service.CreateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherName", " ", "ExpertiseId", "1"));
            CommonServiceResponse<long> _NoExpertise = _Service.CreateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherName", "Ann"));
            CommonServiceResponse<long> _BadSkill = _Service.CreateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherName", "Ann", "ExpertiseId", "1", "Skills", "99:0", "UseProfilePic", "1"));
            CreateTeacher(_Service, _User.Token);
            CommonServiceResponse<long> _Second = _Service.CreateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherName", "Ann", "ExpertiseId", "1", "UseProfilePic", "1"));
            CommonServiceResponse<bool> _NoId = _Service.UpdateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherName", "Ann", "ExpertiseId", "1"));
            CommonServiceResponse<bool> _OthersUpdate = _Service.UpdateTeacherProfile(Form(null, null, "AuthenticationToken", _User.Token, "TeacherId", _OthersProfile.ToString(), "TeacherName", "Ann", "ExpertiseId", "1"));

            // Codes in order: blank name, missing ExpertiseId, unknown skill category 99, second
            // profile, update without TeacherId, update of another user's profile.
            Assert.Equal(new[] { 102, 102, 102, 106, 102, 105 }, new[] { _NoName.Error_value.ErrorCode, _NoExpertise.Error_value.ErrorCode,
                _BadSkill.Error_value.ErrorCode, _Second.Error_value.ErrorCode, _NoId.Error_value.ErrorCode, _OthersUpdate.Error_value.ErrorCode });
            // The refused update by _User must leave the other user's stored profile unchanged.
            Assert.Equal("Teacher T", _Service.GetTeacherProfileDetail(With(_Other.Token, "")).Result_value.TeacherName);
            // A user who never created a profile gets code 112 from the detail call.
            Assert.Equal(112, _Service.GetTeacherProfileDetail(With(Accounts.SignedIn(_Service).Token, "")).Error_value.ErrorCode);
        }

        [Fact]
        public void UpdateTeacherProfileChangesTheStoredProfile()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = CreateTeacher(_Service, _User.Token);

            // IsPicChanged with an uploaded file replaces the picture. Skills "3:6" replaces the
            // whole skill list rather than adding to it, since Assert.Single expects only one
            // skill afterwards.
            CommonServiceResponse<bool> _Updated = _Service.UpdateTeacherProfile(Form(_Picture, "pic.png", "AuthenticationToken", _User.Token, "TeacherId", _Id.ToString(),
                "TeacherName", "New Name", "Description", "New brief", "ExpertiseId", "3", "IsOpenForPrivateLesson", "0", "Skills", "3:6", "IsPicChanged", "1"));
            TeacherProfileViewModel _Profile = _Service.GetTeacherProfileDetail(With(_User.Token, "")).Result_value;

            Assert.True(_Updated.Result_value);
            Assert.Equal("New Name", _Profile.TeacherName);
            Assert.Equal("New brief", _Profile.Brief);
            Assert.Equal(3, _Profile.ExpertiseId);
            Assert.Equal(IsYesNo.No, _Profile.IsOpenForPrivateLesson);
            Assert.Equal(6, Assert.Single(_Profile.Skills).SubCategoryId);
            Assert.EndsWith(".png", _Profile.ProfilePicURL);
            Assert.StartsWith(MediaBaseUrl, _Profile.ProfilePicURL);
        }

        [Fact]
        public void AddLessonStoresADraftLessonWithItsSeries()
        {
            var _User = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _User.Token);
            // The name contains & and < > so the assertion shows it is stored and returned
            // verbatim.
            long _Id = AddLesson(_Service, _User.Token, "Blues & <Rock>");

            AdvancedLessonViewModel _Lesson = Manage(_Service, _User.Token, _Id);
            AdvancedSeriesViewModel _Series = Assert.Single(_Lesson.SeriesList);
            CommonPagingResultContainer<List<AdvancedLessonViewModel>> _Mine = _Service.GetUserLessonList(Page(_User.Token, 1, "")).Result_value;

            Assert.Equal("Blues & <Rock>", _Lesson.LessonName);
            Assert.Equal(2, _Lesson.SubCategoryId);
            // A new lesson starts unpublished even though its series is stored as published.
            Assert.False(_Lesson.Published);
            Assert.EndsWith(".png", _Lesson.LessonPicURL);
            Assert.StartsWith(MediaBaseUrl, _Lesson.LessonPicURL);
            Assert.Equal("Spring", _Series.SeriesName);
            // Exactly Today minus one day, so the Unix-second value passes through unchanged.
            Assert.Equal(Today - 86400, _Series.StartDate);
            Assert.Equal(IsYesNo.Yes, _Series.SatClass);
            Assert.Equal(12.5f, _Series.CostPerClass);
            Assert.Equal(IsYesNo.Yes, _Series.BeatsAccepted);
            Assert.True(_Series.Published);
            // The user is new, so the lesson list holds only this lesson and TotalRecords is
            // exactly 1.
            Assert.Equal(_Id, Assert.Single(_Mine.SearchResult).LessonId);
            Assert.Equal(1, _Mine.TotalRecords);
        }

        [Fact]
        public void LessonRulesRefuseWhatTheyCheck()
        {
            var _User = Accounts.SignedIn(_Service);
            // Sent before CreateTeacher, so this is the no-profile case that answers 112.
            CommonServiceResponse<long> _NoProfile = _Service.AddLesson(Form(null, null, LessonFields(_User.Token, "Piano")));
            CreateTeacher(_Service, _User.Token);
            long _Id = AddLesson(_Service, _User.Token, "Piano");
            var _Other = TeacherWithLesson(_Service);

            // Each entry varies one field of an otherwise valid form, so each refusal comes from
            // that field alone. EndDate five days back falls before the default start of
            // yesterday. The update uses LessonId 0, and the update and delete target the other
            // teacher's lesson.
            int[] _Codes = new[]
            {
                _NoProfile.Error_value.ErrorCode,
                _Service.AddLesson(Form(null, null, LessonFields(_User.Token, ""))).Error_value.ErrorCode,
                _Service.AddLesson(Form(null, null, LessonFields(_User.Token, "Piano", "LevelId", "0"))).Error_value.ErrorCode,
                _Service.AddLesson(Form(null, null, LessonFields(_User.Token, "Piano", "EndDate", (Today - 5 * 86400).ToString()))).Error_value.ErrorCode,
                _Service.AddLesson(Form(null, null, LessonFields(_User.Token, "Piano", "SubCategoryId", "9"))).Error_value.ErrorCode,
                _Service.UpdateLesson(Form(null, null, LessonFields(_User.Token, "Piano", "LessonId", "0"))).Error_value.ErrorCode,
                _Service.UpdateLesson(Form(null, null, LessonFields(_User.Token, "Piano", "LessonId", _Other.LessonId.ToString()))).Error_value.ErrorCode,
                _Service.DeleteLesson(With(_User.Token, new ModuleIdRequestModel { ModuleId = _Other.LessonId })).Error_value.ErrorCode
            };

            // The two requests on the other teacher's lesson differ: update answers 105 while
            // delete answers 101, the same code a second delete of a gone lesson gives.
            Assert.Equal(new[] { 112, 102, 102, 102, 102, 102, 105, 101 }, _Codes);
            Assert.False(Publish(_Service, _User.Token, _Other.LessonId));
            // A non-owner gets an empty view of the other teacher's lesson, and the refused update
            // left _User's own lesson still named Piano.
            Assert.Equal(0, Manage(_Service, _User.Token, _Other.LessonId).LessonId);
            Assert.Equal("Piano", Manage(_Service, _User.Token, _Id).LessonName);
        }

        [Fact]
        public void UpdateLessonChangesTheStoredLesson()
        {
            var _User = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _User.Token);
            long _Id = AddLesson(_Service, _User.Token, "Old name");

            // Only the lesson fields are sent, no series fields, so UpdateLesson changes the
            // lesson without touching its series.
            CommonServiceResponse<bool> _Updated = _Service.UpdateLesson(Form(_Picture, "pic.png", "AuthenticationToken", _User.Token, "LessonId", _Id.ToString(),
                "LessonName", "New name", "Description", "New text", "CategoryId", "2", "SubCategoryId", "5", "LevelId", "3", "GroupId", "1", "IsLessonPicChanged", "1"));
            AdvancedLessonViewModel _Lesson = Manage(_Service, _User.Token, _Id);

            Assert.True(_Updated.Result_value);
            Assert.Equal("New name", _Lesson.LessonName);
            Assert.Equal("New text", _Lesson.Description);
            Assert.Equal(new[] { 2, 5, 3, 1 }, new[] { _Lesson.CategoryId, _Lesson.SubCategoryId, _Lesson.LevelId, _Lesson.GroupId });
            Assert.NotNull(_Lesson.LessonPicURL);
            Assert.StartsWith(MediaBaseUrl, _Lesson.LessonPicURL);
            // The same flag without an uploaded file removes the picture, so LessonPicURL reads
            // back as null rather than keeping the old URL.
            Assert.True(_Service.UpdateLesson(Form(null, null, "AuthenticationToken", _User.Token, "LessonId", _Id.ToString(), "LessonName", "Bare",
                "Description", "New text", "CategoryId", "2", "SubCategoryId", "5", "LevelId", "3", "GroupId", "1", "IsLessonPicChanged", "1")).Result_value);
            Assert.Null(Manage(_Service, _User.Token, _Id).LessonPicURL);
        }

        [Fact]
        public void MakeLessonPublishUnPublishChangesWhatOthersSee()
        {
            var _Teacher = TeacherWithLesson(_Service, "Drums for all");
            var _Viewer = Accounts.SignedIn(_Service);
            // Category 1 and subcategory 2 match the lesson form defaults, so the teacher appears
            // in this search while the lesson is published.
            CommonPagingFilterRequest<FindTeacherFilterViewModel> _Find = new CommonPagingFilterRequest<FindTeacherFilterViewModel>
            {
                PageIndex = 1, Filter = new FindTeacherFilterViewModel { CategoryId = 1, SubCategoryId = 2, Location = new TeacherLocationViewModel() }
            };
            // Both are lambdas so each call queries again; that lets the same expressions read the
            // state before and after unpublishing.
            Func<int> _Shown = () => _Service.GetTeacherLessonDetail(With(_Viewer.Token, _Teacher.UserId)).Result_value.GroupLessons.TotalRecords;
            Func<FindTeacherViewModel> _Found = () => _Service.GetFindTeacherPagingList(With(_Viewer.Token, _Find)).Result_value.SearchResult
                .SingleOrDefault(t => t.UserId == _Teacher.UserId);

            // Both counts are read before Publish with flag 0 and only asserted afterwards, so all
            // assertions stay together at the end.
            int _Published = _Shown();
            int _PublishedCount = _Found().ActiveLessonCount;
            Assert.True(Publish(_Service, _Teacher.Token, _Teacher.LessonId, 0));

            Assert.Equal(1, _Published);
            Assert.Equal(1, _PublishedCount);
            Assert.Equal(0, _Shown());
            Assert.Equal(0, _Service.GetUserTeachingLessonList(Page(_Viewer.Token, 1, new UserLessonDetailViewModel { UserId = _Teacher.UserId })).Result_value.TotalRecords);
            Assert.Null(_Found());
            // Unpublishing hides the lesson from other users only; the teacher asking about their
            // own user id still counts it.
            Assert.Equal(1, _Service.GetTeacherLessonDetail(With(_Teacher.Token, _Teacher.UserId)).Result_value.GroupLessons.TotalRecords);
        }

        [Fact]
        public void GetTeacherLessonDetailListsGroupAndPrivateLessonsWithTheirSeries()
        {
            var _Teacher = TeacherWithLesson(_Service, "Group lesson");
            long _Private = AddLesson(_Service, _Teacher.Token, "Private lesson", "IsLessonPrivate", "1");
            // The private lesson is published without asserting the result; the assertions below
            // only find it if publishing worked.
            Publish(_Service, _Teacher.Token, _Private);
            // The new series sets only MonClass, so its other day flags, such as SunClass, stay
            // No.
            Assert.True(_Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { LessionId = _Teacher.LessonId, SeriesName = "Autumn",
                StartDate = Today, EndDate = Today + 86400, TimingFrom = 900, TimingEnd = 960, MonClass = IsYesNo.Yes })).Result_value);
            var _Viewer = Accounts.SignedIn(_Service);
            // A single rating of 4 from one viewer makes the lesson's AvgRating exactly 4.
            _Service.AddModuleRating(With(_Viewer.Token, new RatingViewModel { Rating = 4, Module = CMModules.LearnLesson, ModuleId = _Teacher.LessonId }));

            TeacherLessonsResponseViewModel _Detail = _Service.GetTeacherLessonDetail(With(_Viewer.Token, _Teacher.UserId)).Result_value;
            // Type 1 selects private lessons, as the IsLessonPrivate assertion confirms, and the
            // page holds up to 10 records.
            CommonPagingResultContainer<List<AdvancedLessonViewModel>> _PrivatePage = _Service.GetTeacherLessonList(Page(_Viewer.Token, 1,
                new TeacherLessonsRequestViewModel { TeacherUserId = _Teacher.UserId, Type = 1 })).Result_value;

            AdvancedLessonViewModel _Group = Assert.Single(_Detail.GroupLessons.SearchResult);
            // Series come back in the order they were added: the form's Spring series, then
            // Autumn.
            Assert.Equal(new[] { "Spring", "Autumn" }, _Group.SeriesList.Select(s => s.SeriesName));
            Assert.Equal(IsYesNo.No, _Group.SeriesList[1].SunClass);
            Assert.Equal(new object[] { 4f, "Teacher T" }, new object[] { _Group.AvgRating, _Group.TeacherName });
            Assert.Equal(_Private, Assert.Single(_Detail.PrivateLessons.SearchResult).LessonId);
            Assert.Equal(IsYesNo.Yes, _PrivatePage.SearchResult[0].IsLessonPrivate);
            Assert.Equal(10, _PrivatePage.RecordsPerPage);
        }

        [Fact]
        public void DeleteLessonRemovesItFromTheLists()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Viewer = Accounts.SignedIn(_Service);

            CommonServiceResponse<bool> _Deleted = _Service.DeleteLesson(With(_Teacher.Token, new ModuleIdRequestModel { ModuleId = _Teacher.LessonId }));

            Assert.True(_Deleted.Result_value);
            Assert.Equal(0, _Service.GetUserLessonList(Page(_Teacher.Token, 1, "")).Result_value.TotalRecords);
            Assert.Equal(0, _Service.GetTeacherLessonDetail(With(_Viewer.Token, _Teacher.UserId)).Result_value.GroupLessons.TotalRecords);
            Assert.Equal(0, Manage(_Service, _Teacher.Token, _Teacher.LessonId).LessonId);
            // Once the lesson is deleted, a second delete by its owner answers 101.
            Assert.Equal(101, _Service.DeleteLesson(With(_Teacher.Token, new ModuleIdRequestModel { ModuleId = _Teacher.LessonId })).Error_value.ErrorCode);
        }

        [Fact]
        public void SeriesAreAddedUpdatedPublishedAndDeleted()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Viewer = Accounts.SignedIn(_Service);
            SeriesViewModel _Series = new SeriesViewModel { LessionId = _Teacher.LessonId, SeriesName = "Evening", StartDate = Today, EndDate = Today + 86400,
                TimingFrom = 1000, TimingEnd = 1100, TueClass = IsYesNo.Yes, CostPerClass = 3, TotalClass = 2 };
            // AddSeries returns only true or false, so the new series id is found by name through
            // Manage and stored back into the same object for the update.
            Assert.True(_Service.AddSeries(With(_Teacher.Token, _Series)).Result_value);
            _Series.SeriesId = Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList.Single(s => s.SeriesName == "Evening").SeriesId;
            _Series.SeriesName = "Late evening";
            _Series.CostPerClass = 4.5f;
            // The series names a viewer sees across the teacher's published group lessons, in
            // stored order, read again on every call.
            Func<IEnumerable<string>> _SeenByOthers = () => _Service.GetTeacherLessonDetail(With(_Viewer.Token, _Teacher.UserId)).Result_value
                .GroupLessons.SearchResult.SelectMany(l => l.SeriesList).Select(s => s.SeriesName);

            Assert.True(_Service.UpdateSeries(With(_Teacher.Token, _Series)).Result_value);
            AdvancedSeriesViewModel _Stored = Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList.Single(s => s.SeriesId == _Series.SeriesId);
            Assert.Equal(4.5f, _Stored.CostPerClass);
            Assert.Equal(new[] { "Spring", "Late evening" }, _SeenByOthers());
            // Module is not set here, unlike lesson publishing; unpublishing the series hides only
            // it, and Spring stays visible.
            Assert.True(_Service.MakeSeriesPublishUnPublish(With(_Teacher.Token, new MakePublishUnPublishRequest { ModuleId = _Series.SeriesId, Publish = 0 })).Result_value);
            Assert.Equal(new[] { "Spring" }, _SeenByOthers());
            Assert.True(_Service.DeleteSeries(With(_Teacher.Token, new ModuleIdRequestModel { ModuleId = _Series.SeriesId })).Result_value);
            // Deleting the added series leaves only the lesson form's own series.
            Assert.Single(Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList);
        }

        [Fact]
        public void SeriesRulesRefuseWhatTheyCheck()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Other = Accounts.SignedIn(_Service);
            // Equal start and end dates are accepted, as the AddSeries calls in the find-teacher
            // test show. Only an end before the start or a TimingFrom after TimingEnd is refused
            // here.
            SeriesViewModel _Good = new SeriesViewModel { LessionId = _Teacher.LessonId, StartDate = Today, EndDate = Today + 86400, TimingFrom = 1, TimingEnd = 2 };

            // Codes in order: end before start, no LessionId, a non-owner adding to the lesson, a
            // non-owner updating, TimingFrom 5 after TimingEnd 2, a non-owner deleting, a
            // non-owner unpublishing.
            int[] _Codes = new[]
            {
                _Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { LessionId = _Teacher.LessonId, StartDate = Today, EndDate = Today - 86400, TimingFrom = 1, TimingEnd = 2 })).Error_value.ErrorCode,
                _Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { StartDate = Today, EndDate = Today, TimingFrom = 1, TimingEnd = 2 })).Error_value.ErrorCode,
                _Service.AddSeries(With(_Other.Token, _Good)).Error_value.ErrorCode,
                _Service.UpdateSeries(With(_Other.Token, new SeriesViewModel { SeriesId = _Teacher.SeriesId, StartDate = Today, EndDate = Today, TimingFrom = 1, TimingEnd = 2 })).Error_value.ErrorCode,
                _Service.UpdateSeries(With(_Teacher.Token, new SeriesViewModel { SeriesId = _Teacher.SeriesId, StartDate = Today, EndDate = Today, TimingFrom = 5, TimingEnd = 2 })).Error_value.ErrorCode,
                _Service.DeleteSeries(With(_Other.Token, new ModuleIdRequestModel { ModuleId = _Teacher.SeriesId })).Error_value.ErrorCode,
                _Service.MakeSeriesPublishUnPublish(With(_Other.Token, new MakePublishUnPublishRequest { ModuleId = _Teacher.SeriesId, Publish = 0 })).Error_value.ErrorCode
            };

            Assert.Equal(new[] { 102, 102, 105, 105, 102, 101, 101 }, _Codes);
            // None of the refused calls changed the teacher's one series, which is still
            // published.
            Assert.True(Assert.Single(Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList).Published);
        }

        [Fact]
        public void GetFindTeacherListFindsTeachersByCategoryNearestFirst()
        {
            var _Teacher = TeacherWithLesson(_Service);
            // Next(0, 2000) gives 0 to 1999, so the latitude lies between -40.00 and -59.99. The
            // random spread makes it unlikely that a teacher from another test or run sits nearer
            // the search point.
            decimal _Latitude = -40m - new Random().Next(0, 2000) / 100m;
            long _Place = _Service.AddUserLocation(With(_Teacher.Token, new PrivoRo.Models.User.UserLocationViewModel { CountryName = "Canada", Street = "1 Main St",
                Latitude = _Latitude, Logitude = 120m })).Result_value;
            var _Viewer = Accounts.SignedIn(_Service);
            // The search point is 0.01 degree of latitude from the teacher, about 1.11 km, which
            // is why the distance is expected between 0.5 and 1.5.
            Func<int, CommonServiceRequestWithToken<CommonPagingFilterRequest<FindTeacherFilterViewModel>>> _Near = Category => Page(_Viewer.Token, 1,
                new FindTeacherFilterViewModel { CategoryId = Category, Location = new TeacherLocationViewModel { Latitude = _Latitude + 0.01m, Longitude = 120m } });

            FindTeacherBaseViewModel _Found = _Service.GetFindTeacherList(_Near(1)).Result_value;
            CommonPagingResultContainer<List<FindTeacherViewModel>> _Drums = _Service.GetFindTeacherPagingList(_Near(4)).Result_value;
            // A location owned by the viewer, used at the end to show that a series cannot be
            // placed at someone else's location.
            long _OthersPlace = _Service.AddUserLocation(With(_Viewer.Token, new PrivoRo.Models.User.UserLocationViewModel { CountryName = "Canada" })).Result_value;

            Assert.NotEmpty(_Found.CategorySubCategoryList);
            FindTeacherViewModel _Nearest = _Found.TeacherList.SearchResult[0];
            Assert.Equal(_Teacher.UserId, _Nearest.UserId);
            Assert.InRange(_Nearest.Distance, 0.5f, 1.5f);
            Assert.Equal(_Place, Assert.Single(_Nearest.Locations).LocationId);
            Assert.Equal(1, _Nearest.ActiveLessonCount);
            Assert.Contains(_Nearest.Skills, s => s.CategoryId == 1);
            Assert.Equal(10, _Found.TeacherList.RecordsPerPage);
            // The teacher's skills cover categories 1 and 2 only, so a search for category 4 must
            // not return them.
            Assert.DoesNotContain(_Drums.SearchResult, t => t.UserId == _Teacher.UserId);
            Assert.True(_Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { LessionId = _Teacher.LessonId, LocationId = _Place, StartDate = Today,
                EndDate = Today, TimingFrom = 1, TimingEnd = 2 })).Result_value);
            // SeriesList[1] is the series just added after Spring; it carries the latitude of the
            // teacher's stored location.
            Assert.Equal(_Latitude, Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList[1].SeriesLocation.Latitude);
            Assert.Equal(102, _Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { LessionId = _Teacher.LessonId, LocationId = _OthersPlace, StartDate = Today,
                EndDate = Today, TimingFrom = 1, TimingEnd = 2 })).Error_value.ErrorCode);
        }

        [Fact]
        public void GetLastVisitTeacherDetailReturnsTheTeacherSeenLast()
        {
            var _Teacher = Accounts.SignedIn(_Service);
            long _ProfileId = CreateTeacher(_Service, _Teacher.Token, "Visited Teacher");
            var _Viewer = Accounts.SignedIn(_Service);

            // With no ModuleId and no earlier visit there is nothing to return, so the call
            // answers 112.
            CommonServiceResponse<FindTeacherViewModel> _None = _Service.GetLastVisitTeacherDetail(With(_Viewer.Token, new ModuleIdRequestModel()));
            CommonServiceResponse<FindTeacherViewModel> _Seen = _Service.GetLastVisitTeacherDetail(With(_Viewer.Token, new ModuleIdRequestModel { ModuleId = _ProfileId }));
            // A ModuleId of 0 now returns the profile visited by the previous call, so visiting a
            // profile records it for this viewer.
            CommonServiceResponse<FindTeacherViewModel> _Last = _Service.GetLastVisitTeacherDetail(With(_Viewer.Token, new ModuleIdRequestModel()));

            Assert.Equal(112, _None.Error_value.ErrorCode);
            Assert.Equal("Visited Teacher", _Seen.Result_value.TeacherName);
            Assert.Equal(_ProfileId, _Last.Result_value.TeacherProfileId);
            Assert.Equal(_Teacher.UserId, _Last.Result_value.UserId);
            // An unknown profile id also answers 112.
            Assert.Equal(112, _Service.GetLastVisitTeacherDetail(With(_Viewer.Token, new ModuleIdRequestModel { ModuleId = 999999999 })).Error_value.ErrorCode);
        }

        [Fact]
        public void GetPromoteLessonDetailShowsAPublishedLessonWithItsTeacher()
        {
            var _Teacher = TeacherWithLesson(_Service, "Promoted lesson");
            long _Draft = AddLesson(_Service, _Teacher.Token, "Draft");
            var _Viewer = Accounts.SignedIn(_Service);

            PromoteLessonResponseViewModel _Detail = _Service.GetPromoteLessonDetail(With(_Viewer.Token, new PromoteLessonNotificationViewModel { LessonId = _Teacher.LessonId })).Result_value;
            // Only published lessons can be promoted; the draft answers 112 for another user.
            CommonServiceResponse<PromoteLessonResponseViewModel> _OfDraft = _Service.GetPromoteLessonDetail(With(_Viewer.Token, new PromoteLessonNotificationViewModel { LessonId = _Draft }));

            Assert.Equal("Promoted lesson", _Detail.LessonDetail.LessonName);
            Assert.Equal(_Teacher.UserId, _Detail.LessonDetail.TeacherUserId);
            Assert.Equal(_Teacher.SeriesId, Assert.Single(_Detail.LessonDetail.SeriesList).SeriesId);
            Assert.Equal("Teacher T", _Detail.TeacherDetail.TeacherName);
            Assert.Equal(112, _OfDraft.Error_value.ErrorCode);
        }

        [Fact]
        public void GetUserLessonListRedeemBeatListsTheTeachersPublishedLessons()
        {
            var _Teacher = TeacherWithLesson(_Service, "Published one");
            AddLesson(_Service, _Teacher.Token, "Draft one");

            // The filter 0 still returns only published lessons, so the draft added above is left
            // out.
            CommonPagingResultContainer<List<AdvancedLessonViewModel>> _List = _Service.GetUserLessonList_RedeemBeat(Page(_Teacher.Token, 1, 0)).Result_value;

            Assert.Equal("Published one", Assert.Single(_List.SearchResult).LessonName);
            Assert.Equal("Teacher T", _List.SearchResult[0].TeacherName);
            Assert.Equal(1, _List.TotalRecords);
        }

        [Fact]
        public void GetUserLessonListPagesTheTeachersLessons()
        {
            var _User = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _User.Token);
            // Eleven lessons are one more than the page size of 10, so the second page holds
            // exactly one lesson.
            for (int i = 1; i <= 11; i++)
            {
                AddLesson(_Service, _User.Token, "Lesson " + i);
            }

            CommonPagingResultContainer<List<AdvancedLessonViewModel>> _First = _Service.GetUserLessonList(Page(_User.Token, 1, "")).Result_value;
            CommonPagingResultContainer<List<AdvancedLessonViewModel>> _Second = _Service.GetUserLessonList(Page(_User.Token, 2, "")).Result_value;

            Assert.Equal(10, _First.SearchResult.Count);
            // The last page holds the first lesson added, so the list runs newest first.
            Assert.Equal("Lesson 1", Assert.Single(_Second.SearchResult).LessonName);
            // TotalRecords counts every lesson on both pages, while RecordsPerPage and PageIndex
            // describe the page asked for.
            Assert.Equal(new[] { 11, 11, 10, 2 }, new[] { _First.TotalRecords, _Second.TotalRecords, _Second.RecordsPerPage, _Second.PageIndex });
        }

        [Fact]
        public void GetListLessonDetailGathersTheTeachersScreen()
        {
            var _Teacher = TeacherWithLesson(_Service, "Listed lesson");

            ListLessonViewModel _Screen = _Service.GetListLessonDetail(With(_Teacher.Token, "")).Result_value;

            Assert.NotEmpty(_Screen.CategorySubCategoryList);
            Assert.Equal("Teacher T", _Screen.TeacherProfileDetail.TeacherName);
            Assert.Equal("Listed lesson", Assert.Single(_Screen.LessonList.SearchResult).LessonName);
            // No task has been listed yet, so the task page on the teacher's screen is empty.
            Assert.Empty(_Screen.TaskList.SearchResult);
        }

        [Fact]
        public void AskForPrivateLessonSendsTheTeacherARequest()
        {
            var _Teacher = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _Teacher.Token);
            var _Student = Accounts.SignedIn(_Service);
            AskPrivateLessonViewModel _Ask = new AskPrivateLessonViewModel { TeacherUserId = _Teacher.UserId, CategoryIds = "1,3", ExpertiseId = 1,
                DayPreference = "2,4", TimeStart = "900", TimeEnd = "1000", Message = "Can you teach me?" };

            CommonServiceResponse<bool> _Asked = _Service.AskForPrivateLesson(With(_Student.Token, _Ask));
            // Notification type 76 is what this request creates for the teacher. Its ModuleId is
            // the private-lesson request id used by the detail calls that follow.
            NotificationViewModel _Notice = _Service.GetNotificationList(Page(_Teacher.Token, 1, new NotificationRequestViewModel { NotificationTypeId = 76 })).Result_value.SearchResult.Single();
            AskPrivateLessonViewModel _SeenByTeacher = _Service.GetPrivateLessonRequestDetail(With(_Teacher.Token, _Notice.ModuleId)).Result_value;
            // A user who is neither party gets an empty view, with Message null, rather than an
            // error.
            AskPrivateLessonViewModel _SeenByOther = _Service.GetPrivateLessonRequestDetail(With(Accounts.SignedIn(_Service).Token, _Notice.ModuleId)).Result_value;

            Assert.True(_Asked.Result_value);
            Assert.Equal(_Student.UserId, _Notice.FromUserId);
            Assert.Equal("Can you teach me?", _SeenByTeacher.Message);
            Assert.Equal("1,3", _SeenByTeacher.CategoryIds);
            Assert.Equal(new[] { "2,4", "900", "1000" }, new[] { _SeenByTeacher.DayPreference, _SeenByTeacher.TimeStart, _SeenByTeacher.TimeEnd });
            Assert.Null(_SeenByOther.Message);
        }

        [Fact]
        public void AskForPrivateLessonNeedsATeacherOpenForThem()
        {
            var _Closed = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _Closed.Token, "Closed", 0);
            var _Open = Accounts.SignedIn(_Service);
            CreateTeacher(_Service, _Open.Token);

            // The asker is always _Open, so the second case has a user asking themselves. Expected
            // codes: teacher closed to private lessons 106, self 102, user with no teacher profile
            // 103.
            int[] _Codes = new[] { _Closed.UserId, _Open.UserId, Accounts.SignedIn(_Service).UserId }.Select(t =>
                _Service.AskForPrivateLesson(With(_Open.Token, new AskPrivateLessonViewModel { TeacherUserId = t, Message = "Hi" })).Error_value.ErrorCode).ToArray();

            Assert.Equal(new[] { 106, 102, 103 }, _Codes);
        }

        [Fact]
        public void GetUserProfileLessonListShowsWhatTheUserTeaches()
        {
            var _Teacher = TeacherWithLesson(_Service, "Taught lesson");
            AddLesson(_Service, _Teacher.Token, "Unpublished");
            var _Viewer = Accounts.SignedIn(_Service);

            // Only the published lesson counts as taught. The teacher joined no series, so the
            // learning list is empty.
            UserProfileLessonViewModel _Profile = _Service.GetUserProfileLessonList(With(_Viewer.Token, new UserLessonDetailViewModel { UserId = _Teacher.UserId })).Result_value;

            AdvancedLessonViewModel _Taught = Assert.Single(_Profile.TeachingLessons.SearchResult);
            Assert.Equal("Taught lesson", _Taught.LessonName);
            Assert.Equal("Teacher T", _Taught.TeacherName);
            Assert.Single(_Taught.SeriesList);
            Assert.Empty(_Profile.LearingLessons.SearchResult);
        }
        [Fact]
        public void StudentJoiningRequestAsksTheTeacherToJoin()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Student = Accounts.SignedIn(_Service);

            SeriesRequestStatusViewModel _Request = Join(_Service, _Student.Token, _Teacher.SeriesId).Result_value;
            SeriesStudentViewModel _Pending = Assert.Single(Students(_Teacher.Token, _Teacher.SeriesId).SeriestPendingStudents.SearchResult);

            Assert.Equal((int)SeriesRequest.join, _Request.RequestStatus);
            // The request time must fall between a minute before Today and a minute after now,
            // which allows for clock steps during the test.
            Assert.InRange(_Request.RequestDate, Today - 60, (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
            Assert.Equal(_Student.UserId, _Pending.UserId);
            Assert.Equal(_Request.JoinedRequestId, _Pending.UserJoinedSeriesId);
            Assert.Equal("Test", _Pending.UserName);
            // Joining notifies the teacher with type 71, whose ModuleId is the join request id.
            Assert.Contains(_Service.GetNotificationList(Page(_Teacher.Token, 1, new NotificationRequestViewModel { NotificationTypeId = 71 })).Result_value.SearchResult,
                n => n.ModuleId == _Request.JoinedRequestId && n.FromUserId == _Student.UserId);
        }

        [Fact]
        public void JoiningRulesRefuseWhatTheyCheck()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Student = Accounts.SignedIn(_Service);
            long _JoinId = Join(_Service, _Student.Token, _Teacher.SeriesId).Result_value.JoinedRequestId;
            long _Draft = AddLesson(_Service, _Teacher.Token, "Draft");

            // Codes in order: a second join while the first is pending, the teacher joining their
            // own series, a series of an unpublished lesson, the student approving their own
            // request, an unrelated user approving, an unknown request id, the teacher dropping a
            // request that was never approved.
            int[] _Codes = new[]
            {
                Join(_Service, _Student.Token, _Teacher.SeriesId).Error_value.ErrorCode,
                Join(_Service, _Teacher.Token, _Teacher.SeriesId).Error_value.ErrorCode,
                Join(_Service, _Student.Token, Manage(_Service, _Teacher.Token, _Draft).SeriesList[0].SeriesId).Error_value.ErrorCode,
                Approve(_Service, _Student.Token, _JoinId).Error_value.ErrorCode,
                Approve(_Service, Accounts.SignedIn(_Service).Token, _JoinId).Error_value.ErrorCode,
                Approve(_Service, _Teacher.Token, 999999999).Error_value.ErrorCode,
                _Service.StudentDroppedByTeacherRequest(With(_Teacher.Token, new SeriesRequestViewModel { StudentSeriesId = _JoinId })).Error_value.ErrorCode
            };

            Assert.Equal(new[] { 106, 102, 103, 105, 105, 103, 106 }, _Codes);
            // None of the refused calls added or removed a request; the student's original one is
            // still the only pending request.
            Assert.Single(Students(_Teacher.Token, _Teacher.SeriesId).SeriestPendingStudents.SearchResult);
        }

        [Fact]
        public void RequestsMoveThroughTheStatesTheOperationsName()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Ann = Accounts.SignedIn(_Service);
            var _Bob = Accounts.SignedIn(_Service);
            long _AnnId = Join(_Service, _Ann.Token, _Teacher.SeriesId).Result_value.JoinedRequestId;
            long _BobId = Join(_Service, _Bob.Token, _Teacher.SeriesId).Result_value.JoinedRequestId;
            // A factory so every drop call gets a fresh request object for Ann's join request with
            // the same reason text.
            Func<SeriesRequestViewModel> _Ann_ = () => new SeriesRequestViewModel { StudentSeriesId = _AnnId, DroppedMessage = "Moving away" };
            // Counts approved, pending and rejected students as "a/p/r".
            Func<SeriesStudentResponseViewModel, string> _Lists = r => r.SeriestStudents.SearchResult.Count + "/" + r.SeriestPendingStudents.SearchResult.Count + "/" + r.SeriestRejectedStudents.SearchResult.Count;

            Assert.Equal(2, Approve(_Service, _Teacher.Token, _AnnId).Result_value.RequestStatus);
            Assert.Equal(3, _Service.StudentRejectRequest(With(_Teacher.Token, new SeriesRequestViewModel { StudentSeriesId = _BobId })).Result_value.RequestStatus);
            string _AfterApproveAndReject = _Lists(Students(_Teacher.Token, _Teacher.SeriesId));
            SeriesRequestStatusViewModel _DroppedByTeacher = _Service.StudentDroppedByTeacherRequest(With(_Teacher.Token, _Ann_())).Result_value;
            // Rejoining after being dropped returns status 1 again. The next lines keep using
            // _AnnId, so the rejoin is expected to keep Ann's request id.
            Assert.Equal(1, Join(_Service, _Ann.Token, _Teacher.SeriesId).Result_value.RequestStatus);
            Approve(_Service, _Teacher.Token, _AnnId);
            // A student may leave an approved series; the status is 4 as with the teacher's drop,
            // but DroppedBy is the student.
            SeriesRequestStatusViewModel _LeftByStudent = _Service.SeriesDroppedByStudentRequest(With(_Ann.Token, _Ann_())).Result_value;
            // Bob's request was rejected. RemoveStudentSeriesRequest names the series, not the
            // request, and moves it to status 5, so a second call answers 106.
            SeriesRequestStatusViewModel _Removed = _Service.RemoveStudentSeriesRequest(With(_Bob.Token, new SeriesRequestViewModel { SeriesId = _Teacher.SeriesId })).Result_value;

            Assert.Equal("1/0/1", _AfterApproveAndReject);
            Assert.Equal(new object[] { 4, _Teacher.UserId, "Moving away" }, new object[] { _DroppedByTeacher.RequestStatus, _DroppedByTeacher.DroppedBy, _DroppedByTeacher.DroppedReason });
            Assert.Equal(new object[] { 4, _Ann.UserId }, new object[] { _LeftByStudent.RequestStatus, _LeftByStudent.DroppedBy });
            Assert.Equal(5, _Removed.RequestStatus);
            // Dropped and removed requests appear in none of the three lists.
            Assert.Equal("0/0/0", _Lists(Students(_Teacher.Token, _Teacher.SeriesId)));
            Assert.Equal(106, _Service.RemoveStudentSeriesRequest(With(_Bob.Token, new SeriesRequestViewModel { SeriesId = _Teacher.SeriesId })).Error_value.ErrorCode);
            // Filter 2 on the student's own list still shows each lesson with the last status: 4
            // for Ann and 5 for Bob.
            Assert.Equal(new[] { 4, 5 }, new[] { _Ann.Token, _Bob.Token }.Select(t => _Service.GetMyLessonListPaging(Page(t, 1, 2)).Result_value.SearchResult.Single().SeriesList[0].SeriesRequestStatus.RequestStatus));
        }

        [Fact]
        public void GetSeriesStudentPagingListPagesByTheLastRequestSeen()
        {
            var _Teacher = TeacherWithLesson(_Service);
            // Three approved students, each with a new account; their request ids are held in the
            // order they were created.
            long[] _Ids = Enumerable.Range(0, 3).Select(i => ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId).JoinedRequestId).ToArray();
            Func<long, CommonPagingResultContainer<List<SeriesStudentViewModel>>> _After = Last => _Service.GetSeriesStudentPagingList(Page(_Teacher.Token, 1,
                new SeriesStudentsRequestViewModel { SeriesId = _Teacher.SeriesId, Status = 2, UserJoinedSeriesId = Last })).Result_value;

            // A UserJoinedSeriesId of 0 starts from the newest request, so the ids come back in
            // reverse creation order.
            CommonPagingResultContainer<List<SeriesStudentViewModel>> _First = _After(0);
            // Passing a request id returns only requests older than it, here the two created
            // before _Ids[2].
            CommonPagingResultContainer<List<SeriesStudentViewModel>> _Older = _After(_Ids[2]);

            Assert.Equal(_Ids.Reverse(), _First.SearchResult.Select(s => s.UserJoinedSeriesId));
            Assert.Equal(new[] { _Ids[1], _Ids[0] }, _Older.SearchResult.Select(s => s.UserJoinedSeriesId));
            // LatestCount stays at 3, the number of approved students, even on the page that
            // starts after _Ids[2].
            Assert.Equal(3, _Older.LatestCount);
            Assert.All(_First.SearchResult, s => Assert.Equal(2, s.Status));
            // All three requests are approved, so filtering on status 1 returns none.
            Assert.Empty(_Service.GetSeriesStudentPagingList(Page(_Teacher.Token, 1, new SeriesStudentsRequestViewModel { SeriesId = _Teacher.SeriesId, Status = 1 })).Result_value.SearchResult);
        }

        [Fact]
        public void GetSeriesStudentsWithRequestStatusShowsTheStudentHisRequestAndClassmates()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Classmate = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            var _Student = Accounts.SignedIn(_Service);
            long _JoinId = Join(_Service, _Student.Token, _Teacher.SeriesId).Result_value.JoinedRequestId;

            SeriesStudentResponseViewModel _Seen = _Service.GetSeriesStudentsWithRequestStatus(With(_Student.Token,
                new SeriesStudentsRequestViewModel { SeriesId = _Teacher.SeriesId, UserJoinedSeriesId = _JoinId })).Result_value;

            // The student sees their own pending request with status 1, named by the
            // UserJoinedSeriesId sent.
            Assert.Equal(_JoinId, _Seen.SeriesRequestStatus.JoinedRequestId);
            Assert.Equal(1, _Seen.SeriesRequestStatus.RequestStatus);
            Assert.Equal(_Classmate.UserId, Assert.Single(_Seen.SeriestStudents.SearchResult).UserId);
            Assert.Equal(1, _Seen.SeriestStudents.LatestCount);
            // Pending requests are hidden from a student but shown to the teacher of the series,
            // as the next assertion checks.
            Assert.Empty(_Seen.SeriestPendingStudents.SearchResult);
            Assert.Equal(_JoinId, Assert.Single(_Service.GetSeriesStudentsWithRequestStatus(With(_Teacher.Token,
                new SeriesStudentsRequestViewModel { SeriesId = _Teacher.SeriesId, UserJoinedSeriesId = _JoinId })).Result_value.SeriestPendingStudents.SearchResult).UserJoinedSeriesId);
            // A user with no request in the series gets a status view whose JoinedRequestId is 0.
            Assert.Equal(0, _Service.GetSeriesStudentsWithRequestStatus(With(Accounts.SignedIn(_Service).Token,
                new SeriesStudentsRequestViewModel { SeriesId = _Teacher.SeriesId, UserJoinedSeriesId = _JoinId })).Result_value.SeriesRequestStatus.JoinedRequestId);
        }

        [Fact]
        public void GetSeriesRequestStatusDetailShowsTheRequestWithItsLesson()
        {
            var _Teacher = TeacherWithLesson(_Service, "Asked lesson");
            var _Student = Accounts.SignedIn(_Service);
            long _JoinId = Join(_Service, _Student.Token, _Teacher.SeriesId).Result_value.JoinedRequestId;
            _Service.StudentRejectRequest(With(_Teacher.Token, new SeriesRequestViewModel { StudentSeriesId = _JoinId }));
            PromoteLessonNotificationViewModel _Notice = new PromoteLessonNotificationViewModel { SeriesId = _Teacher.SeriesId, UserJoinedSeriesId = _JoinId };

            // The teacher names the request through the notice's UserJoinedSeriesId; its status 3
            // is the rejection just made.
            MyLessonViewModel _ForTeacher = _Service.GetSeriesRequestStatusDetail(With(_Teacher.Token, _Notice)).Result_value;
            // Without a UserJoinedSeriesId the student's own request on the series is found.
            MyLessonViewModel _ForStudent = _Service.GetSeriesRequestStatusDetail(With(_Student.Token, new PromoteLessonNotificationViewModel { SeriesId = _Teacher.SeriesId })).Result_value;

            Assert.Equal("Asked lesson", _ForTeacher.LessonName);
            Assert.Equal(3, Assert.Single(_ForTeacher.SeriesList).SeriesRequestStatus.RequestStatus);
            Assert.Equal(_JoinId, _ForStudent.SeriesList[0].SeriesRequestStatus.JoinedRequestId);
            Assert.Equal(_Teacher.UserId, _ForStudent.TeacherUserId);
            // A user who is neither teacher nor requester answers 112.
            Assert.Equal(112, _Service.GetSeriesRequestStatusDetail(With(Accounts.SignedIn(_Service).Token, _Notice)).Error_value.ErrorCode);
            Assert.True(_Service.DeleteLesson(With(_Teacher.Token, new ModuleIdRequestModel { ModuleId = _Teacher.LessonId })).Result_value);
            // After the lesson is deleted, the student can still read the request detail, now
            // marked IsDeleted.
            Assert.True(_Service.GetSeriesRequestStatusDetail(With(_Student.Token, new PromoteLessonNotificationViewModel { SeriesId = _Teacher.SeriesId })).Result_value.IsDeleted);
        }

        [Fact]
        public void MyLessonListsShowTheApprovedSeriesApartFromTheOthers()
        {
            var _Teacher = TeacherWithLesson(_Service, "Approved lesson");
            var _Other = TeacherWithLesson(_Service, "Pending lesson");
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            Join(_Service, _Student.Token, _Other.SeriesId);

            // The page filter is 0 here. The approved series lands in ActiveLessons and the
            // still-pending one in AllOtherLessons.
            MyLessonDetailViewModel _Detail = _Service.GetMyLessonDetail(Page(_Student.Token, 1, 0)).Result_value;
            CommonPagingResultContainer<List<MyLessonViewModel>> _Others = _Service.GetMyLessonListPaging(Page(_Student.Token, 1, 2)).Result_value;
            CommonPagingResultContainer<List<MyLessonViewModel>> _All = _Service.GetMyLessonList(Page(_Student.Token, 1, "")).Result_value;
            // Another user reads the student's learning lessons, which hold only the approved
            // series.
            CommonPagingResultContainer<List<MyLessonViewModel>> _Learning = _Service.GetUserLearningLessonList(Page(Accounts.SignedIn(_Service).Token, 1,
                new UserLessonDetailViewModel { UserId = _Student.UserId })).Result_value;

            MyLessonViewModel _Active = Assert.Single(_Detail.ActiveLessons.SearchResult);
            Assert.Equal("Approved lesson", _Active.LessonName);
            Assert.Equal(_Teacher.UserId, _Active.TeacherUserId);
            Assert.Equal(2, _Active.SeriesList[0].SeriesRequestStatus.RequestStatus);
            Assert.Equal(_Teacher.SeriesId, _Active.SeriesList[0].SeriesId);
            Assert.Equal("Pending lesson", Assert.Single(_Detail.AllOtherLessons.SearchResult).LessonName);
            Assert.Equal("Pending lesson", Assert.Single(_Others.SearchResult).LessonName);
            Assert.Equal(2, _All.TotalRecords);
            // The full list holds both lessons, one pending (1) and one approved (2); the statuses
            // are sorted because the list order is not checked.
            Assert.Equal(new[] { 1, 2 }, _All.SearchResult.Select(l => l.SeriesList[0].SeriesRequestStatus.RequestStatus).OrderBy(s => s));
            Assert.Equal("Approved lesson", Assert.Single(_Learning.SearchResult).LessonName);
            Assert.Empty(_Detail.MyTasks.SearchResult);
            // Without a filter there is no user to look up, and the call answers 101.
            Assert.Equal(101, _Service.GetUserLearningLessonList(With(_Student.Token, new CommonPagingFilterRequest<UserLessonDetailViewModel> { PageIndex = 1 })).Error_value.ErrorCode);
        }

        [Fact]
        public void TasksAreListedSubmittedClosedAndDeleted()
        {
            var _Teacher = TeacherWithLesson(_Service, "Task lesson");
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);

            // Only the teacher's lesson with an approved student is offered, with its series and
            // that student.
            TaskLessonSeriesStudentViewModel _Offered = Assert.Single(_Service.GetDetailsForCreateTask(With(_Teacher.Token, "")).Result_value);
            Assert.Equal(_Student.UserId, Assert.Single(Assert.Single(_Offered.SeriesList).SeriesStudentList).StudentId);
            // AssignToIds is a comma-separated list of user ids, here only the approved student's.
            Assert.True(_Service.ListTask(With(_Teacher.Token, new TaskBasicViewModel { LessonId = _Teacher.LessonId, SeriesId = _Teacher.SeriesId,
                AssignToIds = _Student.UserId.ToString(), Title = "Scales", StartDate = Today, DueDate = Today + 86400, SampleLinks = new List<string> { "http://a/1" } })).Result_value);
            long _TaskId = Assert.Single(_Service.GetMyTaskList(Page(_Student.Token, 1, new TaskFilterViewModel())).Result_value.SearchResult).TaskId;
            // The update replaces the sample links and title. The task is not closed yet; in
            // TaskRulesRefuseWhatTheyCheck the same kind of update on a closed task answers 106.
            Assert.True(_Service.UpdateTask(With(_Teacher.Token, new TaskBasicViewModel { TaskId = _TaskId, Title = "Scales & arpeggios", StartDate = Today,
                DueDate = Today + 2 * 86400, SampleLinks = new List<string> { "http://a/2" } })).Result_value);
            // Submitting adds the student's reply and moves the task to status 2.
            Assert.True(_Service.SubmitTask(With(_Student.Token, new TaskReplyViewModel { TaskId = _TaskId, Comment = "Done", SampleLinks = new List<string> { "http://me/rec" } })).Result_value);
            TaskViewModel _Submitted = _Service.GetTaskDetail(With(_Teacher.Token, new TaskFilterViewModel { TaskId = _TaskId })).Result_value;
            // Closing needs a rating. Its description becomes a second reply after the student's,
            // and the task moves to status 3.
            Assert.True(_Service.CloseTask(With(_Teacher.Token, new CloseTaskViewModel { TaskId = _TaskId,
                Rating = new RatingViewModel { Rating = 5, RatingDescription = "Well done", Module = CMModules.User, ModuleId = _Student.UserId } })).Result_value);
            CommonPagingResultContainer<List<TaskViewModel>> _Closed = _Service.GetListedTaskList(Page(_Teacher.Token, 1, new TaskFilterViewModel { Status = 3 })).Result_value;

            Assert.Equal("Scales & arpeggios", _Submitted.Title);
            Assert.Equal(new[] { "http://a/2" }, _Submitted.SampleLinks);
            Assert.Equal(2, _Submitted.Status);
            Assert.Equal("Done", Assert.Single(_Submitted.Replies).Comment);
            Assert.Equal(new[] { "http://me/rec" }, _Submitted.Replies[0].SampleLinks);
            Assert.Equal(_Student.UserId, _Submitted.StudentId);
            TaskViewModel _ClosedTask = Assert.Single(_Closed.SearchResult);
            Assert.Equal(3, _ClosedTask.Status);
            Assert.Equal("Well done", _ClosedTask.Replies[1].Comment);
            Assert.Equal(5, _ClosedTask.UserRating.Rating);
            Assert.Equal("Well done", _Service.GetTaskDetail(With(_Student.Token, new TaskFilterViewModel { TaskId = _TaskId })).Result_value.UserRating.RatingDescription);
            // This is the student's only rating, so the learning rating on their profile is
            // exactly 5.
            Assert.Equal(5f, _Service.GetUserProfileDetail(With(_Student.Token, "")).Result_value.LearnLearningRating);
            Assert.True(_Service.DeleteTask(With(_Teacher.Token, new ModuleIdRequestModel { ModuleId = _TaskId })).Result_value);
            // Deleting the task removes it from the student's list, leaving TotalRecords at 0.
            Assert.Equal(0, _Service.GetMyTaskList(Page(_Student.Token, 1, new TaskFilterViewModel())).Result_value.TotalRecords);
        }

        [Fact]
        public void TaskRulesRefuseWhatTheyCheck()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            var _Outsider = Accounts.SignedIn(_Service);
            // Lists a task on the teacher's lesson and series for the given token and assignees.
            Func<string, string, CommonServiceResponse<bool>> _List = (Token, To) => _Service.ListTask(With(Token, new TaskBasicViewModel
                { LessonId = _Teacher.LessonId, SeriesId = _Teacher.SeriesId, AssignToIds = To, Title = "Task", StartDate = Today, DueDate = Today }));
            Assert.True(_List(_Teacher.Token, _Student.UserId.ToString()).Result_value);
            long _TaskId = _Service.GetListedTaskList(Page(_Teacher.Token, 1, new TaskFilterViewModel())).Result_value.SearchResult[0].TaskId;
            CloseTaskViewModel _Close = new CloseTaskViewModel { TaskId = _TaskId, Rating = new RatingViewModel { Rating = 4 } };
            // Both refused closes are sent before the real close below, so they are checked
            // against an open task.
            CommonServiceResponse<bool> _NoRating = _Service.CloseTask(With(_Teacher.Token, new CloseTaskViewModel { TaskId = _TaskId, Rating = new RatingViewModel() }));
            CommonServiceResponse<bool> _CloseByStudent = _Service.CloseTask(With(_Student.Token, _Close));
            // The task is closed here, so the submit and update cases in the code list are refused
            // because it is closed.
            _Service.CloseTask(With(_Teacher.Token, _Close));

            // Codes in order: assign to a non-student, no assignees, a non-teacher listing, an
            // empty rating, no rating, the student closing, a late submit, an outsider submitting,
            // an update after close, the student deleting.
            int[] _Codes = new[]
            {
                _List(_Teacher.Token, _Outsider.UserId.ToString()).Error_value.ErrorCode,
                _List(_Teacher.Token, "").Error_value.ErrorCode,
                _List(_Outsider.Token, _Student.UserId.ToString()).Error_value.ErrorCode,
                _NoRating.Error_value.ErrorCode,
                _Service.CloseTask(With(_Teacher.Token, new CloseTaskViewModel { TaskId = _TaskId })).Error_value.ErrorCode,
                _CloseByStudent.Error_value.ErrorCode,
                _Service.SubmitTask(With(_Student.Token, new TaskReplyViewModel { TaskId = _TaskId, Comment = "Late" })).Error_value.ErrorCode,
                _Service.SubmitTask(With(_Outsider.Token, new TaskReplyViewModel { TaskId = _TaskId, Comment = "Me" })).Error_value.ErrorCode,
                _Service.UpdateTask(With(_Teacher.Token, new TaskBasicViewModel { TaskId = _TaskId, Title = "Changed" })).Error_value.ErrorCode,
                _Service.DeleteTask(With(_Student.Token, new ModuleIdRequestModel { ModuleId = _TaskId })).Error_value.ErrorCode
            };

            Assert.Equal(new[] { 102, 102, 105, 102, 102, 105, 106, 105, 106, 105 }, _Codes);
            // An outsider gets an empty task view with TaskId 0, while the assigned student can
            // still read the closed task.
            Assert.Equal(0, _Service.GetTaskDetail(With(_Outsider.Token, new TaskFilterViewModel { TaskId = _TaskId })).Result_value.TaskId);
            Assert.Equal("Task", _Service.GetTaskDetail(With(_Student.Token, new TaskFilterViewModel { TaskId = _TaskId })).Result_value.Title);
        }
    }
}
