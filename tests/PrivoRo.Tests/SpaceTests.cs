/*
 * Exercises the space calls of CMService: adding, changing, publishing and deleting spaces,
 * finding them by distance and filter, favourites, images, the last visited space, and meetings at
 * a space. NewSpace first adds a location for the owner and then a space at it. It returns the
 * model with its new SpaceId, so a test can change and resend it. MySpaces and Find read the
 * owner's list or the search lists, Near builds a position-only filter, and Upload sends an image
 * as a form. Lists that may also hold spaces from elsewhere are narrowed by a fresh postal code,
 * or only the test's own rows are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.Notification;
using PrivoRo.Models.Rating;
using PrivoRo.Models.Space;
using PrivoRo.Models.User;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Spaces, their images and favourites, and meetings at a space. Each space stands at its own
    /// address (a location of its owner), at a position and postal code no other test uses.
    /// </summary>
    public class SpaceTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Adds a Munich location at the given coordinates and postal code, then a space there with
        /// timing 09:00 to 12:00 and one rent of 150 in currency 1. It asserts the add succeeded
        /// and writes the returned id into the model, so the result can go straight to UpdateSpace
        /// or DeleteSpace.
        /// </summary>
        internal SpaceViewModel NewSpace(string Token, string Title, decimal Latitude, decimal Longitude, string Zip = "10115")
        {
            long _Location = _Service.AddUserLocation(With(Token, new UserLocationViewModel { CountryName = "Germany", StateName = "Bavaria", City = "Munich", Street = "1 Main St", Zip = Zip, Latitude = Latitude, Logitude = Longitude })).Result_value;
            SpaceViewModel _Space = new SpaceViewModel
            {
                Title = Title, Description = "Bright room", SpaceArea = "80 m2", Capacity = "40", WiFi = IsYesNo.Yes, Parking = IsYesNo.No,
                TimingFrom = "09:00", TimingTo = "12:00", LocationId = _Location,
                RentDetail = new List<SpaceRentViewModel> { new SpaceRentViewModel { CurrencyId = 1, Rent = 150m } }
            };
            CommonServiceResponse<long> _Added = _Service.AddSpace(With(Token, _Space));
            Assert.Equal(1, _Added.Result);
            _Space.SpaceId = _Added.Result_value;
            return _Space;
        }

        /// <summary>
        /// Returns only the rows of one page of the caller's own spaces, page 1 by default,
        /// dropping the paging counts.
        /// </summary>
        private List<AdvancedSpaceViewModel> MySpaces(string Token, int Page = 1)
        {
            return _Service.GetUserSpaceList(With(Token, new CommonPagingFilterRequest<string> { PageIndex = Page })).Result_value.SearchResult;
        }

        /// <summary>
        /// Sends the filter on page 1 to the filtered search when ByFilter is set, otherwise to the
        /// plain find list. It returns the whole paging container so counts can be checked.
        /// </summary>
        private CommonPagingResultContainer<List<AdvancedSpaceViewModel>> Find(string Token, SpaceFilterViewModel Filter, bool ByFilter = false)
        {
            var _Request = With(Token, new CommonPagingFilterRequest<SpaceFilterViewModel> { PageIndex = 1, Filter = Filter });
            return (ByFilter ? _Service.GetFindSpaceListByFilter(_Request) : _Service.GetFindSpaceList(_Request)).Result_value;
        }

        /// <summary>
        /// A filter holding only a position, the reference point for the distance order checked
        /// below.
        /// </summary>
        private static SpaceFilterViewModel Near(decimal Latitude, decimal Longitude)
        {
            return new SpaceFilterViewModel { UserLocation = new GeoLocationViewModel { Latitude = Latitude, Longitude = Longitude } };
        }

        /// <summary>
        /// Posts a few bytes named room.png as a form, with the token and space id as named fields.
        /// </summary>
        private CommonServiceResponse<MediaViewModel> Upload(string Token, long SpaceId)
        {
            return _Service.UploadSpaceImage(Form(Encoding.UTF8.GetBytes("PNGDATA"), "room.png", "authenticationtoken", Token, "spaceid", SpaceId.ToString()));
        }

        /// <summary>
        /// The listed space mirrors what was sent: the title with its ampersand, the yes/no flags,
        /// the capacity, the rent of 150 read back as a price amount, and the location id, latitude
        /// and city. A new space is listed as published without any publish call.
        /// </summary>
        [Fact]
        public void AddedSpaceIsListedAsItsOwnerSentIt()
        {
            var _Owner = Accounts.SignedIn(_Service);
            SpaceViewModel _Space = NewSpace(_Owner.Token, "Loft & Studio", 48.1m, 11.5m);

            AdvancedSpaceViewModel _Listed = MySpaces(_Owner.Token).Single();

            Assert.Equal(_Space.SpaceId, _Listed.SpaceId);
            Assert.Equal("Loft & Studio", _Listed.Title);
            Assert.Equal(IsYesNo.Yes, _Listed.WiFi);
            Assert.Equal(IsYesNo.No, _Listed.Parking);
            Assert.Equal("40", _Listed.Capacity);
            Assert.True(_Listed.Publish);
            Assert.Equal(150d, _Listed.RentDetail.Single().Price.Amount);
            Assert.Equal(_Space.LocationId, _Listed.ItemLocation.AddressID);
            Assert.Equal(48.1m, _Listed.ItemLocation.Latitude);
            Assert.Equal("Munich", _Listed.ItemLocation.City);
        }

        /// <summary>
        /// The owner's update succeeds, while Other's update of the same space gets 120. Pointing
        /// the space at Other's location gets 121 on both update and add, and a SpaceId of 0 gets
        /// 104. The owner's list still holds one space with the new title and rent of 99.5, so no
        /// refused call added or altered a space.
        /// </summary>
        [Fact]
        public void SpacesChangeOnlyByTheirOwnerWithHisOwnLocation()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            SpaceViewModel _Space = NewSpace(_Owner.Token, "Hall", 10m, 10m);
            // Other's location comes from a space of his own, since NewSpace returns the location
            // it created.
            long _OthersLocation = NewSpace(_Other.Token, "Other hall", 10m, 10m).LocationId;

            _Space.Title = "Big hall";
            _Space.RentDetail = new List<SpaceRentViewModel> { new SpaceRentViewModel { CurrencyId = 1, Rent = 99.5m } };
            CommonServiceResponse<bool> _Updated = _Service.UpdateSpace(With(_Owner.Token, _Space));
            CommonServiceResponse<bool> _ByOther = _Service.UpdateSpace(With(_Other.Token, _Space));
            _Space.LocationId = _OthersLocation;
            CommonServiceResponse<bool> _AtOthersPlace = _Service.UpdateSpace(With(_Owner.Token, _Space));
            CommonServiceResponse<long> _AddedThere = _Service.AddSpace(With(_Owner.Token, _Space));
            _Space.SpaceId = 0;
            CommonServiceResponse<bool> _Missing = _Service.UpdateSpace(With(_Owner.Token, _Space));

            Assert.Equal(1, _Updated.Result);
            AdvancedSpaceViewModel _Listed = MySpaces(_Owner.Token).Single();
            Assert.Equal("Big hall", _Listed.Title);
            Assert.Equal(99.5m, _Listed.RentDetail.Single().Rent);
            Assert.Equal(120, _ByOther.Error_value.ErrorCode);
            Assert.Equal(121, _AtOthersPlace.Error_value.ErrorCode);
            Assert.Equal(121, _AddedThere.Error_value.ErrorCode);
            Assert.Equal(104, _Missing.Error_value.ErrorCode);
        }

        /// <summary>
        /// Other, who only favourited the space, cannot delete it and gets 120; after the owner's
        /// delete, a second delete gets 104. The space then leaves the owner's list, the find list
        /// near its position and Other's favourites. The last visit detail for it also answers 104.
        /// </summary>
        [Fact]
        public void DeletedSpaceLeavesEveryList()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            decimal _Lat = SomePlace(), _Long = SomePlace();
            SpaceViewModel _Space = NewSpace(_Owner.Token, "Cellar", _Lat, _Long);
            var _Id = new ModuleIdRequestModel { ModuleId = _Space.SpaceId };
            // This favourite is what makes the empty favourites check below meaningful.
            _Service.AddSpaceToFavouriteList(With(_Other.Token, _Id));

            CommonServiceResponse<bool> _ByOther = _Service.DeleteSpace(With(_Other.Token, _Id));
            CommonServiceResponse<bool> _Deleted = _Service.DeleteSpace(With(_Owner.Token, _Id));
            CommonServiceResponse<bool> _Again = _Service.DeleteSpace(With(_Owner.Token, _Id));

            Assert.Equal(120, _ByOther.Error_value.ErrorCode);
            Assert.Equal(1, _Deleted.Result);
            Assert.Equal(104, _Again.Error_value.ErrorCode);
            Assert.Empty(MySpaces(_Owner.Token));
            Assert.DoesNotContain(Find(_Other.Token, Near(_Lat, _Long)).SearchResult, s => s.SpaceId == _Space.SpaceId);
            Assert.Empty(_Service.GetFavouriteSpaceList(With(_Other.Token, new CommonPagingFilterRequest<string> { PageIndex = 1 })).Result_value.SearchResult);
            Assert.Equal(104, _Service.GetLastVisitSpaceDetail(With(_Other.Token, _Id)).Error_value.ErrorCode);
        }

        /// <summary>
        /// The fresh postal code makes the filtered search match only this space, and the newly
        /// signed-in owner has no other space for the redeem count. Publish 0 takes the space out
        /// of both lists, while the owner's own list still shows it with Publish false. Publish 1
        /// brings it back, and another member's unpublish call gets Result 0.
        /// </summary>
        [Fact]
        public void UnpublishedSpaceIsHiddenFromFindAndRedeemLists()
        {
            var _Owner = Accounts.SignedIn(_Service);
            string _Zip = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8);
            SpaceViewModel _Space = NewSpace(_Owner.Token, "Attic", 1m, 1m, _Zip);
            var _Filter = new SpaceFilterViewModel { PostalCode = _Zip, UserLocation = new GeoLocationViewModel() };
            Func<int, CommonServiceResponse<bool>> _Publish = p => _Service.MakeSpacePublishUnPublish(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Space.SpaceId, Publish = p }));
            Func<int> _RedeemCount = () => _Service.GetUserSpaceList_RedeemBeat(With(_Owner.Token, new CommonPagingFilterRequest<string> { PageIndex = 1 })).Result_value.TotalRecords;

            Assert.Equal(1, Find(_Owner.Token, _Filter, true).TotalRecords);
            Assert.Equal(1, _RedeemCount());
            Assert.Equal(1, _Publish(0).Result);
            Assert.Equal(0, Find(_Owner.Token, _Filter, true).TotalRecords);
            Assert.Equal(0, _RedeemCount());
            Assert.False(MySpaces(_Owner.Token).Single().Publish);
            Assert.Equal(1, _Publish(1).Result);
            Assert.Equal(1, Find(_Owner.Token, _Filter, true).TotalRecords);
            var _Other = Accounts.SignedIn(_Service);
            Assert.Equal(0, _Service.MakeSpacePublishUnPublish(With(_Other.Token, new MakePublishUnPublishRequest { ModuleId = _Space.SpaceId, Publish = 0 })).Result);
        }

        /// <summary>
        /// The spaces sit 0.01, 0.02 and 0.03 degrees of latitude north of the reference point and
        /// are created in the order Far, Close, Big. By distance they come Close, Far, Big, and
        /// capacity from 100 picks only Big, at 300. Rent 100 to 200 keeps the two at 150 and drops
        /// Big, at 900. Recent order reverses creation to Big, Close, Far. Rating order puts Far,
        /// rated 4, before Close and Big, which keep their distance order. A filtered search with
        /// no filter gets 102.
        /// </summary>
        [Fact]
        public void FindListsSortByDistanceAndFilter()
        {
            var _Owner = Accounts.SignedIn(_Service);
            decimal _Lat = SomePlace(), _Long = SomePlace();
            string _Zip = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long _Far = NewSpace(_Owner.Token, "Far", _Lat + 0.02m, _Long, _Zip).SpaceId;
            long _Close = NewSpace(_Owner.Token, "Close", _Lat + 0.01m, _Long, _Zip).SpaceId;
            SpaceViewModel _Big = NewSpace(_Owner.Token, "Big", _Lat + 0.03m, _Long, _Zip);
            _Big.Capacity = "300";
            _Big.RentDetail[0].Rent = 900m;
            // Big's capacity and rent change through an update, so the filters below read the
            // stored values after UpdateSpace, not the ones it was added with.
            _Service.UpdateSpace(With(_Owner.Token, _Big));
            var _Rater = Accounts.SignedIn(_Service);
            _Service.AddModuleRating(With(_Rater.Token, new RatingViewModel { Module = CMModules.Space, ModuleId = _Far, Rating = 4, RatingTitle = "Quiet" }));

            CommonPagingResultContainer<List<AdvancedSpaceViewModel>> _Nearby = Find(_Owner.Token, Near(_Lat, _Long));
            // Each call overwrites the filter's postal code and position, so the filters passed in
            // below need only their own criterion.
            Func<SpaceFilterViewModel, List<long>> _Filtered = f => { f.PostalCode = _Zip; f.UserLocation = new GeoLocationViewModel { Latitude = _Lat, Longitude = _Long }; return Find(_Owner.Token, f, true).SearchResult.Select(s => s.SpaceId).ToList(); };
            // The rater's own search for rating 4 returns Far with an average of 4, and its
            // UserRating carries his rating and its title.
            AdvancedSpaceViewModel _Rated = Find(_Rater.Token, new SpaceFilterViewModel { PostalCode = _Zip, Rating = 4, UserLocation = new GeoLocationViewModel() }, true).SearchResult.Single();

            Assert.Equal(new[] { _Close, _Far, _Big.SpaceId }, _Nearby.SearchResult.Take(3).Select(s => s.SpaceId));
            Assert.Equal(10, _Nearby.RecordsPerPage);
            // Other spaces may lie near the point as well, so only the first three rows are
            // compared and the total is only bounded from below.
            Assert.True(_Nearby.TotalRecords >= 3);
            Assert.Equal(new[] { _Close, _Far, _Big.SpaceId }, _Filtered(new SpaceFilterViewModel()));
            Assert.Equal(new[] { _Big.SpaceId }, _Filtered(new SpaceFilterViewModel { CapacityStart = 100 }));
            Assert.Equal(new[] { _Close, _Far }, _Filtered(new SpaceFilterViewModel { RentStart = 100, RentEnd = 200 }));
            Assert.Equal(new[] { _Big.SpaceId, _Close, _Far }, _Filtered(new SpaceFilterViewModel { SortByRecent = true }));
            Assert.Equal(new[] { _Far, _Close, _Big.SpaceId }, _Filtered(new SpaceFilterViewModel { SortByRating = true }));
            Assert.Equal(_Far, _Rated.SpaceId);
            Assert.Equal(4f, _Rated.AverageRating);
            Assert.Equal("Quiet", _Rated.UserRating.RatingTitle);
            Assert.Equal(102, _Service.GetFindSpaceListByFilter(With(_Owner.Token, new CommonPagingFilterRequest<SpaceFilterViewModel> { PageIndex = 1 })).Error_value.ErrorCode);
        }

        /// <summary>
        /// Eleven spaces at ten per page leave page 1 full and one space on page 2. "Room 0", added
        /// first, is the one on page 2, so the list runs newest first.
        /// </summary>
        [Fact]
        public void UserSpaceListPagesByTen()
        {
            var _Owner = Accounts.SignedIn(_Service);
            for (int i = 0; i < 11; i++)
            {
                NewSpace(_Owner.Token, "Room " + i, 5m, 5m);
            }

            var _Page2 = _Service.GetUserSpaceList(With(_Owner.Token, new CommonPagingFilterRequest<string> { PageIndex = 2 })).Result_value;

            Assert.Equal(10, MySpaces(_Owner.Token).Count);
            Assert.Equal("Room 0", _Page2.SearchResult.Single().Title);
            Assert.Equal(11, _Page2.TotalRecords);
            Assert.Equal(10, _Page2.RecordsPerPage);
        }

        /// <summary>
        /// Asking with a space id returns that space with its owner's id and name. Asking with no
        /// id returns the space seen last, here Second after First.
        /// </summary>
        [Fact]
        public void LastVisitReturnsTheSpaceSeenLast()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Visitor = Accounts.SignedIn(_Service);
            long _First = NewSpace(_Owner.Token, "First", 3m, 3m).SpaceId;
            long _Second = NewSpace(_Owner.Token, "Second", 3m, 3m).SpaceId;

            CommonServiceResponse<AdvancedSpaceViewModel> _Seen = _Service.GetLastVisitSpaceDetail(With(_Visitor.Token, new ModuleIdRequestModel { ModuleId = _First }));
            _Service.GetLastVisitSpaceDetail(With(_Visitor.Token, new ModuleIdRequestModel { ModuleId = _Second }));
            CommonServiceResponse<AdvancedSpaceViewModel> _Last = _Service.GetLastVisitSpaceDetail(With(_Visitor.Token, new ModuleIdRequestModel()));

            Assert.Equal("First", _Seen.Result_value.Title);
            Assert.Equal(_Owner.UserId, _Seen.Result_value.UserId);
            Assert.Equal("Test", _Seen.Result_value.OwnerName);
            Assert.Equal(_Second, _Last.Result_value.SpaceId);
        }

        /// <summary>
        /// Adding the same favourite twice returns the same id, which the favourites list shows as
        /// FavoriteId. Removing it a second time gets 124, and a favourite for space id 0 gets 104.
        /// </summary>
        [Fact]
        public void FavouritesAreAddedListedAndRemoved()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            var _Id = new ModuleIdRequestModel { ModuleId = NewSpace(_Owner.Token, "Garden", 2m, 2m).SpaceId };
            var _Page = new CommonPagingFilterRequest<string> { PageIndex = 1 };

            CommonServiceResponse<long> _Added = _Service.AddSpaceToFavouriteList(With(_Fan.Token, _Id));
            CommonServiceResponse<long> _AddedAgain = _Service.AddSpaceToFavouriteList(With(_Fan.Token, _Id));
            AdvancedSpaceViewModel _Listed = _Service.GetFavouriteSpaceList(With(_Fan.Token, _Page)).Result_value.SearchResult.Single();
            CommonServiceResponse<bool> _Removed = _Service.RemoveSpaceFromFavouriteList(With(_Fan.Token, _Id));
            CommonServiceResponse<bool> _RemovedAgain = _Service.RemoveSpaceFromFavouriteList(With(_Fan.Token, _Id));

            Assert.True(_Added.Result_value > 0);
            Assert.Equal(_Added.Result_value, _AddedAgain.Result_value);
            Assert.Equal(_Added.Result_value, _Listed.FavoriteId);
            Assert.Equal(_Id.ModuleId, _Listed.SpaceId);
            Assert.True(_Removed.Result_value);
            Assert.Equal(124, _RemovedAgain.Error_value.ErrorCode);
            Assert.Empty(_Service.GetFavouriteSpaceList(With(_Fan.Token, _Page)).Result_value.SearchResult);
            Assert.Equal(104, _Service.AddSpaceToFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = 0 })).Error_value.ErrorCode);
        }

        /// <summary>
        /// Both uploads by the owner succeed, while Other's upload and his delete of the first
        /// image each return Result 0. After the owner deletes the first image, only the second is
        /// left, with the same id and URL its upload returned.
        /// </summary>
        [Fact]
        public void SpaceImagesAreUploadedAndDeletedByTheOwnerOnly()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _SpaceId = NewSpace(_Owner.Token, "Studio", 4m, 4m).SpaceId;

            CommonServiceResponse<MediaViewModel> _First = Upload(_Owner.Token, _SpaceId);
            CommonServiceResponse<MediaViewModel> _Second = Upload(_Owner.Token, _SpaceId);
            CommonServiceResponse<MediaViewModel> _ByOther = Upload(_Other.Token, _SpaceId);
            // DeleteSpaceImage takes a list of ids; here it holds just the first image.
            var _FirstId = new List<ModuleIdRequestModel> { new ModuleIdRequestModel { ModuleId = _First.Result_value.MediaId } };
            CommonServiceResponse<bool> _DeletedByOther = _Service.DeleteSpaceImage(With(_Other.Token, _FirstId));
            CommonServiceResponse<bool> _Deleted = _Service.DeleteSpaceImage(With(_Owner.Token, _FirstId));

            Assert.Equal(1, _First.Result);
            Assert.EndsWith(".png", _First.Result_value.MediaURL);
            Assert.Equal(0, _ByOther.Result);
            Assert.Equal(0, _DeletedByOther.Result);
            Assert.True(_Deleted.Result_value);
            MediaViewModel _Left = MySpaces(_Owner.Token).Single().SpaceImageList.Single();
            Assert.Equal(_Second.Result_value.MediaId, _Left.MediaId);
            Assert.Equal(_Second.Result_value.MediaURL, _Left.MediaURL);
        }

        /// <summary>
        /// Three free times are expected for tomorrow in the 09:00 to 12:00 window NewSpace sets,
        /// and five suggested times. Booking the middle one leaves the first and third free,
        /// booking it again gets 123, and the owner booking at his own space gets 125. The owner
        /// receives one notification of type 60 from the guest about the space. The detail call by
        /// space and meeting id shows him the meeting but gives a stranger a null result.
        /// </summary>
        [Fact]
        public void ScheduledMeetingTakesItsHourAndNotifiesTheOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Guest = Accounts.SignedIn(_Service);
            var _Stranger = Accounts.SignedIn(_Service);
            long _SpaceId = NewSpace(_Owner.Token, "Meeting room", 6m, 6m).SpaceId;
            // Tomorrow as Unix seconds cast to int, the form SelectedDate takes; the free times
            // returned are sent back as ScheduleTime.
            var _Tomorrow = new ScheduleMeetingRequestViewModel { SpaceId = _SpaceId, SelectedDate = (int)DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds() };
            Func<List<int>> _Free = () => _Service.GetAvailableTimeForSelectedDate(With(_Guest.Token, _Tomorrow)).Result_value;
            List<int> _Before = _Free();
            Func<string, int, CommonServiceResponse<long>> _Schedule = (t, at) => _Service.ScheduleMeetingForSpace(With(t,
                new CreateSpaceScheduleMeetingViewModel { SpaceId = _SpaceId, ScheduleTime = at, CompanyName = "Acme", Notes = "Band rehearsal" }));

            CommonServiceResponse<long> _Meeting = _Schedule(_Guest.Token, _Before[1]);

            Assert.Equal(3, _Before.Count);
            Assert.Equal(5, _Service.GetSuggestedDateTimeForMeeting(With(_Guest.Token, _Tomorrow)).Result_value.Count);
            Assert.True(_Meeting.Result_value > 0);
            Assert.Equal(new[] { _Before[0], _Before[2] }, _Free());
            Assert.Equal(123, _Schedule(_Guest.Token, _Before[1]).Error_value.ErrorCode);
            Assert.Equal(125, _Schedule(_Owner.Token, _Before[0]).Error_value.ErrorCode);
            NotificationViewModel _Notice = _Service.GetNotificationList(With(_Owner.Token, new CommonPagingFilterRequest<NotificationRequestViewModel>
            { PageIndex = 1, Filter = new NotificationRequestViewModel { NotificationTypeId = 60 } })).Result_value.SearchResult.Single();
            Assert.Equal(_Guest.UserId, _Notice.FromUserId);
            Assert.Equal(_SpaceId, _Notice.ModuleId);
            // SubModuleId carries the meeting id returned by the booking, next to the space id.
            var _Detail = new ModuleIdRequestModel { ModuleId = _SpaceId, SubModuleId = _Meeting.Result_value };
            SpaceScheduleMeetingViewModel _Seen = _Service.GetSpaceDetailNotificationWithMeetingId(With(_Owner.Token, _Detail)).Result_value.MeetingScheduled;
            Assert.Equal(_Meeting.Result_value, _Seen.ScheduleMeetingId);
            Assert.Equal(_Before[1], _Seen.ScheduleTime);
            Assert.Equal("Band rehearsal", _Seen.Notes);
            Assert.Null(_Service.GetSpaceDetailNotificationWithMeetingId(With(_Stranger.Token, _Detail)).Result_value);
        }
    }
}
