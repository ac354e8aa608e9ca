/*
 * Exercises the producer calls of CMService. Profiles are created and updated from multipart form
 * bodies built by the local Form, and services under a profile are added and published. The tests
 * then look producers up through search, the last-visit and favourite lists, and the testimonial
 * calls. Other members find a producer only once it has a published service, so tests that search
 * first publish through AddService or PublishService. Searches use a name from Word(), and the
 * asserts expect that name to match only the producers made in the test. Refusals are checked
 * through Result 0 or the ErrorCode the service returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Notification;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Record;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class ProducerTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own CMService.
        /// </summary>
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// A multipart/form-data body as a client sends it: the fields, then a picture when given.
        /// </summary>
        private static Stream Form(Dictionary<string, string> Fields, byte[] Picture = null)
        {
            // A random boundary that the field text is unlikely to contain. Every part opens with
            // two dashes and the boundary, and each header line ends with CRLF as
            // multipart/form-data requires.
            string _Boundary = "----form" + Guid.NewGuid().ToString("N");
            StringBuilder _Text = new StringBuilder();
            // Fields go first, each as a named part whose value follows a blank line.
            foreach (KeyValuePair<string, string> _Field in Fields)
            {
                _Text.Append("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"" + _Field.Key + "\"\r\n\r\n" + _Field.Value + "\r\n");
            }
            MemoryStream _Body = new MemoryStream();
            // The text parts are written as UTF-8, so non-ASCII field values keep their bytes.
            byte[] _Head = Encoding.UTF8.GetBytes(_Text.ToString());
            _Body.Write(_Head, 0, _Head.Length);
            if (Picture != null)
            {
                // The picture is always sent as field ProfilePic, file pic.png, type image/png,
                // whatever bytes it holds.
                byte[] _PartHead = Encoding.UTF8.GetBytes("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"ProfilePic\"; filename=\"pic.png\"\r\nContent-Type: image/png\r\n\r\n");
                _Body.Write(_PartHead, 0, _PartHead.Length);
                _Body.Write(Picture, 0, Picture.Length);
                // The CRLF after the raw bytes ends the part before the closing boundary.
                _Body.Write(Encoding.ASCII.GetBytes("\r\n"), 0, 2);
            }
            // The closing boundary carries two trailing dashes, which ends the body.
            byte[] _End = Encoding.ASCII.GetBytes("--" + _Boundary + "--\r\n");
            _Body.Write(_End, 0, _End.Length);
            // Rewinds the stream so the service reads the body from its start; left at the end, a
            // reader would get no bytes.
            _Body.Position = 0;
            return _Body;
        }

        /// <summary>
        /// Creates a profile with fixed detail text that holds an ampersand and angle brackets, so
        /// the detail test can check it is stored as sent. Requires Result 1 and returns the new
        /// ProducerId.
        /// </summary>
        private long CreateProfile(string Token, string CompanyName, byte[] Picture = null)
        {
            CommonServiceResponse<long> _Created = _Service.CreateProducerProfile(Form(new Dictionary<string, string>
            {
                { "AuthenticationToken", Token }, { "CompanyName", CompanyName }, { "CompanyDetail", "We record & mix <live> bands" },
                { "WebsiteLink", "http://example.com" }, { "UseProfilePic", "0" }
            }, Picture));
            Assert.Equal(1, _Created.Result);
            return _Created.Result_value;
        }

        /// <summary>
        /// The owner's own producer profile, from which the tests read the services, tracks and
        /// videos; the payload is an empty string.
        /// </summary>
        private ListServiceProducerViewModel Own(string Token)
        {
            return _Service.GetProducerProfileDetail_RedeemBeat(With(Token, "")).Result_value;
        }

        /// <summary>
        /// Adds a service of master type 2, which the profile detail lists as Mixing, and publishes
        /// it when asked. Returns the ProducerServiceId.
        /// </summary>
        private long AddService(string Token, long ProducerId, string Title, bool Publish = false)
        {
            CommonServiceResponse<long> _Created = _Service.CreateProducerService(With(Token, new ProducerServicesViewModel { ProducerId = ProducerId, ServiceId = 2, ServiceTitle = Title, Description = "Stems & more" }));
            Assert.Equal(1, _Created.Result);
            long _ServiceId = _Created.Result_value;
            if (Publish)
            {
                Assert.Equal(1, PublishService(Token, _ServiceId, 1));
            }
            return _ServiceId;
        }

        /// <summary>
        /// Returns the bare Result: 1 when the change is made and 0 when refused, as the publishing
        /// test checks.
        /// </summary>
        private long PublishService(string Token, long ServiceId, int Publish)
        {
            return _Service.UpdateProducerServicePublishInfo(With(Token, new MakePublishUnPublishRequest { ModuleId = ServiceId, Module = CMModules.Producers, Publish = Publish })).Result;
        }

        /// <summary>
        /// No PageIndex is set. A non-zero AfterProducerId asks for the producers that follow that
        /// one in the result.
        /// </summary>
        private CommonPagingResultContainer<List<AdvancedProducerViewModel>> Find(string Token, string SearchText, long AfterProducerId = 0)
        {
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedProducerViewModel>>> _Found = _Service.GetFindProducerList(With(Token, new CommonPagingFilterRequest<ProducerFilterViewModel>
            {
                Filter = new ProducerFilterViewModel { ProducerId = AfterProducerId, SearchText = SearchText, Location = new GeoLocationViewModel() }
            }));
            Assert.Equal(1, _Found.Result);
            return _Found.Result_value;
        }

        private CommonServiceRequestWithToken<CommonPagingFilterRequest<TestimonialRequestViewModel>> Testimonials(string Token, long ProducerId)
        {
            return With(Token, new CommonPagingFilterRequest<TestimonialRequestViewModel> { Filter = new TestimonialRequestViewModel { ProducerId = ProducerId } });
        }

        /// <summary>
        /// One testimonial on one producer, the request shape shared by attach, detach and delete.
        /// </summary>
        private CommonServiceRequestWithToken<AddRemoveTestimonialFromProfileViewModel> Testimonial(string Token, long ProducerId, long TestimonialId)
        {
            return With(Token, new AddRemoveTestimonialFromProfileViewModel { ProducerId = ProducerId, TestimonialId = TestimonialId });
        }

        /// <summary>
        /// The stored profile echoes the form fields, with the ampersand and angle brackets
        /// unchanged, and takes the owner name from the account. The uploaded picture gets a URL
        /// under MediaBaseUrl, and ServiceMaster carries master service 2 titled Mixing.
        /// </summary>
        [Fact]
        public void CreateProducerProfileStoresTheFormAndItsPicture()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Id = CreateProfile(_User.Token, "Studio One", new byte[] { 137, 80, 78, 71, 1, 2, 3 });

            ListServiceDetailViewModel _Detail = _Service.GetListServiceDetail(With(_User.Token, "")).Result_value;

            Assert.Equal(_Id, _Detail.ListServiceProducer.ProducerId);
            Assert.Equal("Studio One", _Detail.ListServiceProducer.CompanyName);
            Assert.Equal("We record & mix <live> bands", _Detail.ListServiceProducer.CompanyDetail);
            Assert.Equal("Test", _Detail.ListServiceProducer.ProducerName);
            Assert.NotNull(_Detail.ListServiceProducer.ProfilePicURL);
            Assert.StartsWith(MediaBaseUrl, _Detail.ListServiceProducer.ProfilePicURL);
            Assert.Contains(_Detail.ServiceMaster, m => m.Id == 2 && m.ServiceTitle == "Mixing");
        }

        /// <summary>
        /// A second profile for the same member is refused with 106, and an empty CompanyName with
        /// 102. A ContactEmailId of 999999999 fails with Result 0.
        /// </summary>
        [Fact]
        public void CreateProducerProfileRefusesASecondProfileAndAMissingName()
        {
            var _User = Accounts.SignedIn(_Service);
            CreateProfile(_User.Token, "Studio Two");

            CommonServiceResponse<long> _Second = _Service.CreateProducerProfile(Form(new Dictionary<string, string> { { "AuthenticationToken", _User.Token }, { "CompanyName", "Again" } }));
            CommonServiceResponse<long> _Nameless = _Service.CreateProducerProfile(Form(new Dictionary<string, string> { { "AuthenticationToken", _User.Token }, { "CompanyName", "" } }));
            CommonServiceResponse<long> _Unknown = _Service.CreateProducerProfile(Form(new Dictionary<string, string> { { "AuthenticationToken", _User.Token }, { "CompanyName", "X" }, { "ContactEmailId", "999999999" } }));

            Assert.Equal(106, _Second.Error_value.ErrorCode);
            Assert.Equal(102, _Nameless.Error_value.ErrorCode);
            Assert.Equal(0, _Unknown.Result);
        }

        /// <summary>
        /// The owner's update with IsPicChanged 1 and a new picture changes the name, the detail
        /// and the picture URL. The same fields sent with another member's token are refused with
        /// 105.
        /// </summary>
        [Fact]
        public void UpdateProducerProfileChangesOnlyTheOwnersProfile()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = CreateProfile(_Owner.Token, "Old Name");
            Dictionary<string, string> _Fields = new Dictionary<string, string>
            {
                { "AuthenticationToken", _Owner.Token }, { "ProducerId", _Id.ToString() }, { "CompanyName", "New Name" }, { "CompanyDetail", "Now mastering too" },
                { "IsPicChanged", "1" }
            };

            CommonServiceResponse<bool> _Updated = _Service.UpdateProducerProfile(Form(_Fields, new byte[] { 1, 2, 3 }));
            // The dictionary is reused, so the foreign request carries the same ProducerId and
            // names but no picture.
            _Fields["AuthenticationToken"] = _Other.Token;
            CommonServiceResponse<bool> _Foreign = _Service.UpdateProducerProfile(Form(_Fields));
            ListServiceProducerViewModel _Profile = Own(_Owner.Token);

            Assert.True(_Updated.Result_value);
            Assert.Equal("New Name", _Profile.CompanyName);
            Assert.Equal("Now mastering too", _Profile.CompanyDetail);
            Assert.NotNull(_Profile.ProfilePicURL);
            Assert.StartsWith(MediaBaseUrl, _Profile.ProfilePicURL);
            Assert.Equal(105, _Foreign.Error_value.ErrorCode);
        }

        /// <summary>
        /// _Stored is read right after the owner's update, before the refused update and the
        /// deletions, so it holds the owner's new values. Another member gets 105 on update and
        /// Result 0 on delete. After the owner deletes, ServiceList is null rather than empty.
        /// Creating with master id 999 gives 102, and another member creating under this profile
        /// gives 105.
        /// </summary>
        [Fact]
        public void ProducerServicesAreCreatedUpdatedAndDeletedByTheirOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _ProducerId = CreateProfile(_Owner.Token, "Service House");
            long _ServiceId = AddService(_Owner.Token, _ProducerId, "Mix a song");

            ProducerServicesViewModel _Change = new ProducerServicesViewModel { ProducerServiceId = _ServiceId, ServiceId = 3, ServiceTitle = "Master a song", Description = "Loud" };
            Assert.True(_Service.UpdateProducerService(With(_Owner.Token, _Change)).Result_value);
            ProducerServicesViewModel _Stored = Assert.Single(Own(_Owner.Token).ServiceList);
            Assert.Equal(105, _Service.UpdateProducerService(With(_Other.Token, _Change)).Error_value.ErrorCode);
            Assert.Equal(0, _Service.DeleteProducerService(Id(_Other.Token, _ServiceId)).Result);
            Assert.True(_Service.DeleteProducerService(Id(_Owner.Token, _ServiceId)).Result_value);

            Assert.Equal(_ServiceId, _Stored.ProducerServiceId);
            Assert.Equal(3, _Stored.ServiceId);
            Assert.Equal("Master a song", _Stored.ServiceTitle);
            Assert.Equal("Loud", _Stored.Description);
            Assert.Null(Own(_Owner.Token).ServiceList);
            Assert.Equal(102, _Service.CreateProducerService(With(_Owner.Token, new ProducerServicesViewModel { ProducerId = _ProducerId, ServiceId = 999 })).Error_value.ErrorCode);
            Assert.Equal(105, _Service.CreateProducerService(With(_Other.Token, new ProducerServicesViewModel { ProducerId = _ProducerId, ServiceId = 1 })).Error_value.ErrorCode);
        }

        /// <summary>
        /// An unpublished service leaves the producer out of search, and another member cannot
        /// publish it (Result 0). Once the owner publishes, the producer is found with that one
        /// service, and unpublishing hides it again.
        /// </summary>
        [Fact]
        public void PublishingAServiceMakesTheProducerFindable()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            string _Name = Word();
            long _ProducerId = CreateProfile(_Owner.Token, _Name + " Sound");
            long _ServiceId = AddService(_Owner.Token, _ProducerId, "Record vocals");

            Assert.Empty(Find(_Other.Token, _Name).SearchResult);
            Assert.Equal(0, PublishService(_Other.Token, _ServiceId, 1));
            Assert.Equal(1, PublishService(_Owner.Token, _ServiceId, 1));
            AdvancedProducerViewModel _Found = Assert.Single(Find(_Other.Token, _Name).SearchResult);
            Assert.Equal(1, PublishService(_Owner.Token, _ServiceId, 0));

            Assert.Equal(_ProducerId, _Found.ProducerId);
            Assert.Equal("Record vocals", Assert.Single(_Found.ServiceList).ServiceTitle);
            Assert.Empty(Find(_Other.Token, _Name).SearchResult);
        }

        /// <summary>
        /// Two producers whose names start with the same word each get one published service. The
        /// first search returns both with LatestCount 2. Searching after the first one's id returns
        /// only the second, so the id acts as a cursor in result order.
        /// </summary>
        [Fact]
        public void GetFindProducerListLoadsTheProducersAfterTheLastOneShown()
        {
            var _Viewer = Accounts.SignedIn(_Service);
            string _Name = Word();
            foreach (var _Producer in new[] { Accounts.SignedIn(_Service), Accounts.SignedIn(_Service) })
            {
                AddService(_Producer.Token, CreateProfile(_Producer.Token, _Name + " " + Word()), "Beats", true);
            }

            CommonPagingResultContainer<List<AdvancedProducerViewModel>> _First = Find(_Viewer.Token, _Name);
            CommonPagingResultContainer<List<AdvancedProducerViewModel>> _Next = Find(_Viewer.Token, _Name, _First.SearchResult[0].ProducerId);

            Assert.Equal(2, _First.SearchResult.Count);
            Assert.Equal(2, _First.LatestCount);
            Assert.Equal(_First.SearchResult[1].ProducerId, Assert.Single(_Next.SearchResult).ProducerId);
        }

        /// <summary>
        /// The visit shows only the published one of the two services. A request with id 0 returns
        /// the producer visited last, and id 999999999 gives 103.
        /// </summary>
        [Fact]
        public void GetLastVisitProducerDetailReturnsTheProducerSeenLast()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Visitor = Accounts.SignedIn(_Service);
            long _ProducerId = CreateProfile(_Owner.Token, "Visited Studio");
            AddService(_Owner.Token, _ProducerId, "Hidden");
            AddService(_Owner.Token, _ProducerId, "Shown", true);

            CommonServiceResponse<AdvancedProducerViewModel> _Seen = _Service.GetLastVisitProducerDetail(Id(_Visitor.Token, _ProducerId));
            CommonServiceResponse<AdvancedProducerViewModel> _Last = _Service.GetLastVisitProducerDetail(Id(_Visitor.Token, 0));

            Assert.Equal("Visited Studio", _Seen.Result_value.CompanyName);
            Assert.Equal("Shown", Assert.Single(_Seen.Result_value.ServiceList).ServiceTitle);
            Assert.Equal(_ProducerId, _Last.Result_value.ProducerId);
            Assert.Equal(103, _Service.GetLastVisitProducerDetail(Id(_Visitor.Token, 999999999)).Error_value.ErrorCode);
        }

        /// <summary>
        /// Adding returns a positive id, which the favourite list shows as FavoriteId beside the
        /// producer. After removal the list is empty, a second removal gives 103, and adding
        /// producer 999999999 gives 103.
        /// </summary>
        [Fact]
        public void FavouriteProducersAreAddedListedAndRemoved()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _ProducerId = CreateProfile(_Owner.Token, "Loved Studio");
            // One request object serves both list reads, before and after removal.
            var _Favourites = With(_Fan.Token, new CommonPagingFilterRequest<ProducerFilterViewModel> { Filter = new ProducerFilterViewModel() });

            CommonServiceResponse<long> _Added = _Service.AddProducerToFavouriteList(Id(_Fan.Token, _ProducerId));
            CommonPagingResultContainer<List<AdvancedProducerViewModel>> _Listed = _Service.GetFavoriteProducerList(_Favourites).Result_value;
            CommonServiceResponse<bool> _Removed = _Service.RemoveProducerFromFavouriteList(Id(_Fan.Token, _ProducerId));

            Assert.True(_Added.Result_value > 0);
            AdvancedProducerViewModel _Favourite = Assert.Single(_Listed.SearchResult);
            Assert.Equal(_ProducerId, _Favourite.ProducerId);
            Assert.Equal(_Added.Result_value, _Favourite.FavoriteId);
            Assert.True(_Removed.Result_value);
            Assert.Empty(_Service.GetFavoriteProducerList(_Favourites).Result_value.SearchResult);
            Assert.Equal(103, _Service.RemoveProducerFromFavouriteList(Id(_Fan.Token, _ProducerId)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.AddProducerToFavouriteList(Id(_Fan.Token, 999999999)).Error_value.ErrorCode);
        }

        /// <summary>
        /// A track, a video and the fan's rating of 4 are attached to a published producer. The
        /// owner's profile lists the track and video ids, and search, last visit and favourites
        /// each show average 4 and the fan's own rating 4.
        /// </summary>
        [Fact]
        public void AProducersRatingTracksAndVideosShow()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            string _Name = Word();
            long _ProducerId = CreateProfile(_Owner.Token, _Name);
            AddService(_Owner.Token, _ProducerId, "Mixing", true);
            // These responses are not checked; the asserts below show what was stored.
            _Service.AddSounCloudTrackList(With(_Owner.Token, new List<SoundCloudTrackViewModel> { new SoundCloudTrackViewModel { SoundCloudTrackId = "t1", Module = CMModules.Producers, ModuleId = _ProducerId } }));
            _Service.AddYouTubeVideoList(With(_Owner.Token, new List<YouTubeVideoViewModel> { new YouTubeVideoViewModel { YouTubeVideoId = "v1", Module = CMModules.Producers, ModuleId = _ProducerId } }));
            _Service.AddModuleRating(With(_Fan.Token, new RatingViewModel { Rating = 4, Module = CMModules.Producers, ModuleId = _ProducerId }));
            _Service.AddProducerToFavouriteList(Id(_Fan.Token, _ProducerId));

            ListServiceProducerViewModel _Own = Own(_Owner.Token);
            AdvancedProducerViewModel _Favourite = Assert.Single(_Service.GetFavoriteProducerList(With(_Fan.Token, new CommonPagingFilterRequest<ProducerFilterViewModel> { Filter = new ProducerFilterViewModel() })).Result_value.SearchResult);

            Assert.Equal("t1", Assert.Single(_Own.SoundCloudTrackIds).SoundCloudTrackId);
            Assert.Equal("v1", Assert.Single(_Own.YouTubeVideoIds).YouTubeVideoId);
            foreach (AdvancedProducerViewModel _Seen in new[] { Assert.Single(Find(_Fan.Token, _Name).SearchResult), _Service.GetLastVisitProducerDetail(Id(_Fan.Token, _ProducerId)).Result_value, _Favourite })
            {
                Assert.Equal(4f, _Seen.AvgRating);
                Assert.Equal(4, _Seen.UserRatingDetail.Rating);
            }
        }

        /// <summary>
        /// A writer's testimonial lands in the producer's not-attached list and raises a Producers
        /// notice from the writer, whose ModuleId is the testimonial id. Attaching returns 1, after
        /// which the testimonial shows to the producer and to the writer. Detaching returns 0 and
        /// moves it back. The producer's delete returns Result 1 and empties the not-attached list.
        /// </summary>
        [Fact]
        public void TestimonialsAreWrittenAttachedDetachedAndDeleted()
        {
            var _Producer = Accounts.SignedIn(_Service);
            var _Writer = Accounts.SignedIn(_Service);
            long _ProducerId = CreateProfile(_Producer.Token, "Praised Studio");

            Assert.True(_Service.CreateTestimonial(With(_Writer.Token, new TestimonialViewModel { ProducerId = _ProducerId, Testimonial = "Great mix" })).Result_value);
            GetTestimonialDetailsViewModel _Written = _Service.GetTestimonialsDetail(With(_Producer.Token, new TestimonialRequestViewModel { ProducerId = _ProducerId })).Result_value;
            TestimonialViewModel _New = Assert.Single(_Written.TestimonialNotAttachedToProfile.SearchResult);
            Assert.Empty(_Written.TestimonialAttachedToProfile.SearchResult);
            // Filtering on ModuleType picks the one testimonial notice out of the producer's
            // notices, and Single requires there be exactly one.
            NotificationViewModel _Notice = _Service.GetNotificationList(With(_Producer.Token, new CommonPagingFilterRequest<NotificationRequestViewModel> { PageIndex = 1, Filter = new NotificationRequestViewModel() })).Result_value.SearchResult.Single(n => n.ModuleType == (int)CMModules.Producers);
            TestimonialViewModel _Noticed = _Service.GetTestimonialDetail_Notification(With(_Producer.Token, new TestimonialRequestViewModel { TestimonialId = _Notice.ModuleId })).Result_value;

            Assert.Equal(1, _Service.AttachTestimonialToProfile(Testimonial(_Producer.Token, _ProducerId, _New.TestimonialId)).Result_value);
            List<TestimonialViewModel> _Attached = _Service.GetTestimonialAttachedToProfile(Testimonials(_Producer.Token, _ProducerId)).Result_value.SearchResult;
            List<TestimonialViewModel> _Shown = _Service.GetProducerTestimonialList(Testimonials(_Writer.Token, _ProducerId)).Result_value.SearchResult;
            Assert.Equal(0, _Service.DetachTestimonialToProfile(Testimonial(_Producer.Token, _ProducerId, _New.TestimonialId)).Result_value);
            List<TestimonialViewModel> _Detached = _Service.GetTestimonialNotAttachedToProfile(Testimonials(_Producer.Token, _ProducerId)).Result_value.SearchResult;
            Assert.Equal(1, _Service.DeleteTestimonial(Testimonial(_Producer.Token, _ProducerId, _New.TestimonialId)).Result);

            Assert.Equal("Great mix", _New.Testimonial);
            Assert.Equal(_Writer.UserId, _New.UserId);
            Assert.Equal(_Writer.UserId, _Notice.FromUserId);
            Assert.Equal("Great mix", _Noticed.Testimonial);
            Assert.Equal(_New.TestimonialId, Assert.Single(_Attached).TestimonialId);
            Assert.Equal(_New.TestimonialId, Assert.Single(_Shown).TestimonialId);
            Assert.Equal(_New.TestimonialId, Assert.Single(_Detached).TestimonialId);
            Assert.Empty(_Service.GetTestimonialNotAttachedToProfile(Testimonials(_Producer.Token, _ProducerId)).Result_value.SearchResult);
        }

        /// <summary>
        /// A producer writing about himself gets 102, and a testimonial for producer 999999999 gets
        /// 103. The writer attaching gets 105. A stranger gets 105 on delete and 103 on the
        /// notification detail. The writer may delete his own testimonial, and detaching it
        /// afterwards gives 103.
        /// </summary>
        [Fact]
        public void TestimonialRulesKeepEachMemberToHisOwnPart()
        {
            var _Producer = Accounts.SignedIn(_Service);
            var _Writer = Accounts.SignedIn(_Service);
            var _Stranger = Accounts.SignedIn(_Service);
            long _ProducerId = CreateProfile(_Producer.Token, "Guarded Studio");
            _Service.CreateTestimonial(With(_Writer.Token, new TestimonialViewModel { ProducerId = _ProducerId, Testimonial = "Fine work" }));
            long _TestimonialId = _Service.GetTestimonialNotAttachedToProfile(Testimonials(_Producer.Token, _ProducerId)).Result_value.SearchResult.Single().TestimonialId;

            Assert.Equal(102, _Service.CreateTestimonial(With(_Producer.Token, new TestimonialViewModel { ProducerId = _ProducerId, Testimonial = "I am great" })).Error_value.ErrorCode);
            Assert.Equal(103, _Service.CreateTestimonial(With(_Writer.Token, new TestimonialViewModel { ProducerId = 999999999, Testimonial = "Who?" })).Error_value.ErrorCode);
            Assert.Equal(105, _Service.AttachTestimonialToProfile(Testimonial(_Writer.Token, _ProducerId, _TestimonialId)).Error_value.ErrorCode);
            Assert.Equal(105, _Service.DeleteTestimonial(Testimonial(_Stranger.Token, _ProducerId, _TestimonialId)).Error_value.ErrorCode);
            Assert.Equal(103, _Service.GetTestimonialDetail_Notification(With(_Stranger.Token, new TestimonialRequestViewModel { TestimonialId = _TestimonialId })).Error_value.ErrorCode);
            Assert.Equal(1, _Service.DeleteTestimonial(Testimonial(_Writer.Token, _ProducerId, _TestimonialId)).Result);
            Assert.Equal(103, _Service.DetachTestimonialToProfile(Testimonial(_Producer.Token, _ProducerId, _TestimonialId)).Error_value.ErrorCode);
        }
    }
}
