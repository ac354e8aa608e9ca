using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Notification;
using PrivoRo.Services;
using Xunit;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Teachers, lessons and series through the service as a client calls it.
    /// </summary>
    public class LearnTests
    {
        private readonly CMService _Service = new CMService();

        internal static readonly int Today = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        internal static CommonServiceRequestWithToken<T> With<T>(string Token, T Param)
        {
            return new CommonServiceRequestWithToken<T> { AuthenticationToken = Token, RequestParam = Param };
        }

        internal static CommonServiceRequestWithToken<CommonPagingFilterRequest<T>> Page<T>(string Token, int PageIndex, T Filter)
        {
            return With(Token, new CommonPagingFilterRequest<T> { PageIndex = PageIndex, Filter = Filter });
        }

        /// <summary>
        /// A multipart/form-data body as a client posts it: the fields, then a picture when given.
        /// </summary>
        internal static Stream Form(bool WithPicture, params string[] NamesAndValues)
        {
            string _Boundary = "----form" + Guid.NewGuid().ToString("N");
            StringBuilder _Text = new StringBuilder();
            for (int i = 0; i < NamesAndValues.Length; i += 2)
            {
                _Text.Append("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"" + NamesAndValues[i] + "\"\r\n\r\n" + NamesAndValues[i + 1] + "\r\n");
            }
            if (WithPicture)
            {
                _Text.Append("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"pic.png\"\r\nContent-Type: image/png\r\n\r\nPNGDATA\r\n");
            }
            _Text.Append("--" + _Boundary + "--\r\n");
            return new MemoryStream(Encoding.UTF8.GetBytes(_Text.ToString()));
        }

        internal static long CreateTeacher(CMService Service, string Token, string Name = "Teacher T", int OpenForPrivate = 1)
        {
            CommonServiceResponse<long> _Created = Service.CreateTeacherProfile(Form(false, "AuthenticationToken", Token, "TeacherName", Name,
                "Description", "Teaches well", "TeachingSince", "2010", "ExpertiseId", "2", "IsOpenForPrivateLesson", OpenForPrivate.ToString(),
                "Skills", "1:1,2:0", "UseProfilePic", "1"));
            Assert.Equal(1, Created(_Created));
            return _Created.Result_value;
        }

        private static int Created(CommonServiceResponse<long> Response)
        {
            return Response.Result == 1 ? 1 : throw new Exception(Response.Error_value.ErrorCode + " " + Response.Error_value.ErrorText);
        }

        /// <summary>
        /// The lesson form: one series from yesterday to a week ahead on every day, 10:00 to 11:00.
        /// </summary>
        internal static string[] LessonFields(string Token, string Name, params string[] Changes)
        {
            Dictionary<string, string> _Fields = new Dictionary<string, string>
            {
                { "AuthenticationToken", Token }, { "LessonName", Name }, { "Description", "About " + Name }, { "CategoryId", "1" },
                { "SubCategoryId", "2" }, { "LevelId", "1" }, { "GroupId", "3" }, { "IsLessonPrivate", "0" }, { "SeriesName", "Spring" },
                { "LocationId", "0" }, { "StartDate", (Today - 86400).ToString() }, { "EndDate", (Today + 7 * 86400).ToString() },
                { "TimingFrom", "600" }, { "TimingEnd", "660" }, { "RepeatTypeId", "1" }, { "ClassesDays", "1,2,3,4,5,6,7" },
                { "CostPerClass", "12.5" }, { "SeriesCost", "90" }, { "CurrencyId", "1" }, { "Discount", "0" }, { "TotalClass", "0" },
                { "BeatsAccepted", "1" }, { "BeatsForClasses", "2" }, { "BeatsPerClass", "5" }
            };
            for (int i = 0; i < Changes.Length; i += 2)
            {
                _Fields[Changes[i]] = Changes[i + 1];
            }
            return _Fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray();
        }

        internal static long AddLesson(CMService Service, string Token, string Name, params string[] Changes)
        {
            CommonServiceResponse<long> _Added = Service.AddLesson(Form(true, LessonFields(Token, Name, Changes)));
            Assert.Equal(1, Created(_Added));
            return _Added.Result_value;
        }

        internal static bool Publish(CMService Service, string Token, long LessonId, int Flag = 1)
        {
            return Service.MakeLessonPublishUnPublish(With(Token, new MakePublishUnPublishRequest { ModuleId = LessonId, Module = CMModules.LearnLesson, Publish = Flag })).Result == 1;
        }

        internal static AdvancedLessonViewModel Manage(CMService Service, string Token, long LessonId)
        {
            return Service.GetManangeLessonDetail(With(Token, new ModuleIdRequestModel { ModuleId = LessonId })).Result_value;
        }

        /// <summary>
        /// A teacher with a published lesson of one series.
        /// </summary>
        internal static (string Token, long UserId, long LessonId, long SeriesId) TeacherWithLesson(CMService Service, string Name = "Guitar basics")
        {
            var _Teacher = Accounts.SignedIn(Service);
            CreateTeacher(Service, _Teacher.Token);
            long _LessonId = AddLesson(Service, _Teacher.Token, Name);
            Assert.True(Publish(Service, _Teacher.Token, _LessonId));
            return (_Teacher.Token, _Teacher.UserId, _LessonId, Assert.Single(Manage(Service, _Teacher.Token, _LessonId).SeriesList).SeriesId);
        }

        [Fact]
        public void GetLearnCategorySubCategoryListListsTheSeededCategories()
        {
            var _User = Accounts.SignedIn(_Service);

            List<LearnCategoryViewModel> _Categories = _Service.GetLearnCategorySubCategoryList(With(_User.Token, "")).Result_value;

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

            TeacherProfileViewModel _Profile = _Service.GetTeacherProfileDetail(With(_User.Token, "")).Result_value;

            Assert.Equal(_Id, _Profile.TeacherProfileId);
            Assert.Equal("Ann Teacher", _Profile.TeacherName);
            Assert.Equal("Teaches well", _Profile.Brief);
            Assert.Equal(2010, _Profile.TeachingSince);
            Assert.Equal(IsYesNo.Yes, _Profile.IsOpenForPrivateLesson);
            Assert.Equal(new[] { "1:1", "2:0" }, _Profile.Skills.Select(s => s.CategoryId + ":" + s.SubCategoryId));
        }
    }
}
