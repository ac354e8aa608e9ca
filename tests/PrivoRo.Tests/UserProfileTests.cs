/*
 * Exercises CMService's profile, contact, location, device, search and rating calls end to end.
 * Each test starts from new users made by Accounts.SignedIn, so no test depends on another's data.
 * Helpers wrap the add calls, and Profile reads the signed-in user's own profile as the check
 * after each change. Verification codes are read back from mailed files with LastCodeMailedTo, so
 * a code check has to follow the call that mails it. The assertions fix the expected error codes
 * and the order of the returned lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using PrivoRo.Models.Band;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Common;
using PrivoRo.Models.DeviceInfo;
using PrivoRo.Models.ManageLocation;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    public class UserProfileTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Asserts Result 1 before returning, so a failed read stops the test here instead of at a
        /// null Result_value further on.
        /// </summary>
        private UserViewModel Profile(string Token)
        {
            CommonServiceResponse<UserViewModel> _Profile = _Service.GetUserProfileDetail(With(Token, ""));
            Assert.Equal(1, _Profile.Result);
            return _Profile.Result_value;
        }

        /// <summary>
        /// Returns the new email id from Result_value without asserting; IsPrimary defaults to
        /// false. The verification code for the address is then found in the mail sent to that same
        /// address.
        /// </summary>
        private long AddEmail(string Token, string Address, bool IsPrimary = false)
        {
            return _Service.AddEmailId(With(Token, new UserEmailIdViewModel { EmailAddress = Address, IsPrimary = IsPrimary })).Result_value;
        }

        /// <summary>
        /// Always sends country code +1. The phone's verification code is read from mail sent to
        /// the user's own address, not from anything tied to the number.
        /// </summary>
        private long AddPhone(string Token, string Number)
        {
            return _Service.AddPhoneNumber(With(Token, new UserPhoneViewModel { PhoneNumber = Number, CountryCode = "+1" })).Result_value;
        }

        /// <summary>
        /// The street holds &amp; and &lt; so the tests can check the text comes back unchanged.
        /// Latitude 40.7 and longitude -74 are later compared exactly as decimals. The whole
        /// response is returned so callers can check the error code.
        /// </summary>
        private CommonServiceResponse<long> AddLocation(string Token, string Country, string State, string City, bool Primary = false)
        {
            return _Service.AddUserLocation(With(Token, new UserLocationViewModel { CountryName = Country, StateName = State, City = City, Street = "1 Main & 2nd <Ave>", Zip = "10001", Latitude = 40.7m, Logitude = -74m, PrimaryAddress = Primary }));
        }

        [Fact]
        public void UpdateUserProfileDetailChangesTheStoredProfile()
        {
            var _User = Accounts.SignedIn(_Service);
            // Sets every profile field, including text with & and < in the last name and brief. A
            // first name made of a single space is refused with 113.
            CommonServiceResponse<bool> _Update = _Service.UpdateUserProfileDetail(With(_User.Token, new UserBasicInfoViewModel
            { Salutation = "Dr", FirstName = "Ada", MiddleName = "K", LastName = "Byron & Co", Birthday = "1990-03-05", Gender = Gender.Female, PreferedLanguage = "en", Brief = "Plays <b>cello</b>" }));
            CommonServiceResponse<bool> _NoName = _Service.UpdateUserProfileDetail(With(_User.Token, new UserBasicInfoViewModel { FirstName = " " }));

            UserViewModel _Profile = Profile(_User.Token);
            Assert.Equal(1, _Update.Result);
            Assert.Equal(113, _NoName.Error_value.ErrorCode);
            Assert.Equal(_User.UserId, _Profile.UserID);
            Assert.Equal(new[] { "Dr", "Ada", "K", "Byron & Co", "en", "Plays <b>cello</b>" }, new[] { _Profile.Salutation, _Profile.FirstName, _Profile.MiddleName, _Profile.LastName, _Profile.PreferedLanguage, _Profile.Brief });
            // Parsed with the invariant culture, so the check compares the date and not the string
            // form in which the service returns it.
            Assert.Equal(new DateTime(1990, 3, 5), DateTime.Parse(_Profile.Birthday, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(Gender.Female, _Profile.Gender);
            Assert.True(_Profile.UserCode > 0);
            // A null RequestParam gives ErrorCode 101, the Common_DefaultError value of
            // Enums.UserMessageId.
            Assert.Equal(101, _Service.UpdateUserProfileDetail(With<UserBasicInfoViewModel>(_User.Token, null)).Error_value.ErrorCode);
        }

        [Fact]
        public void UpdateUserProfilePicStoresTheFileAndTheProfileShowsIt()
        {
            var _User = Accounts.SignedIn(_Service);
            // Seven bytes that are compared, byte for byte, with the stored file after the upload.
            byte[] _Picture = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            // The multipart body is written by hand here: the token goes in the
            // authenticationtoken field and the picture in the file part named me.png. Parts are
            // separated by CRLF boundary lines.
            string _Boundary = "----form" + Guid.NewGuid().ToString("N");
            MemoryStream _Body = new MemoryStream();
            byte[] _Head = Encoding.UTF8.GetBytes("--" + _Boundary + "\r\nContent-Disposition: form-data; name=\"authenticationtoken\"\r\n\r\n" + _User.Token + "\r\n--" + _Boundary
                + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"me.png\"\r\nContent-Type: image/png\r\n\r\n");
            _Body.Write(_Head, 0, _Head.Length);
            _Body.Write(_Picture, 0, _Picture.Length);
            // The CRLF before the closing boundary belongs to the delimiter, so the file part's
            // content is exactly the seven bytes. The trailing -- marks the last boundary.
            byte[] _End = Encoding.ASCII.GetBytes("\r\n--" + _Boundary + "--\r\n");
            _Body.Write(_End, 0, _End.Length);
            // Rewound so the service reads the body from its first byte.
            _Body.Position = 0;

            CommonServiceResponse<MediaViewModel> _Upload = _Service.UpdateUserProfilePic(_Body);

            Assert.Equal(1, _Upload.Result);
            string _Url = _Upload.Result_value.MediaURL;
            Assert.EndsWith(".png", _Url);
            Assert.Equal(_Picture, File.ReadAllBytes(Path.Combine("/tmp/privoro-media", "User", _User.UserId.ToString(), Path.GetFileName(_Url))));
            UserViewModel _Profile = Profile(_User.Token);
            Assert.Equal(_Url, _Profile.ProfilePic);
            Assert.NotNull(_Profile.ProfilePicUpdatedDate);
            DeleteMediaRequest _Old;
            // Calls the data layer directly to replace the picture. Its out parameter returns the
            // media being replaced, whose URL must be the one just uploaded.
            new PrivoRo.DataAccessLayer.Media.MediaDAL().UpdateSingleMediaType(new UploadMediaRequest { Module = CMModules.User, ModuleId = _User.UserId, TypeOfMedia = MediaType.Image, MediaURL = "next.png" }, _User.UserId, out _Old);
            Assert.Equal(_Url, _Old.MediaURL);
        }

        [Fact]
        public void DeviceInfoIsStoredBeforeTheProfileIsRead()
        {
            var _User = Accounts.SignedIn(_Service);
            DeviceInfoViewModel _Device = new DeviceInfoViewModel { DeviceId = Guid.NewGuid().ToString("N"), RegisteredAppId = "app-1", DeviceType = DeviceType.Android };

            // Reading the profile with device info also stores the device, and registering the
            // same device again still succeeds. A device without a DeviceId is refused with 118. A
            // DeviceId of x makes the whole profile read fail with the same 118.
            CommonServiceResponse<UserViewModel> _WithDevice = _Service.GetUserProfileDetailWithDeviceInfo(With(_User.Token, _Device));
            CommonServiceResponse<bool> _Again = _Service.UpdateDeviceInfo(With(_User.Token, _Device));
            CommonServiceResponse<bool> _NoId = _Service.UpdateDeviceInfo(With(_User.Token, new DeviceInfoViewModel { DeviceType = DeviceType.IOS }));
            CommonServiceResponse<UserViewModel> _BadDevice = _Service.GetUserProfileDetailWithDeviceInfo(With(_User.Token, new DeviceInfoViewModel { DeviceId = "x" }));

            Assert.Equal(1, _WithDevice.Result);
            Assert.Equal(_User.UserId, _WithDevice.Result_value.UserID);
            Assert.Equal(1, _Again.Result);
            Assert.Equal(118, _NoId.Error_value.ErrorCode);
            Assert.Equal(0, _BadDevice.Result);
            Assert.Equal(118, _BadDevice.Error_value.ErrorCode);
        }

        [Fact]
        public void AddedEmailIsVerifiedOnlyWithTheMailedCode()
        {
            var _User = Accounts.SignedIn(_Service);
            string _Address = Accounts.NewUserName();
            // The email is added as primary so the test can check the flag comes back. The wrong
            // code is chosen to differ from the mailed one: 000000, or 111111 when 000000 is the
            // real code.
            long _EmailId = AddEmail(_User.Token, _Address, true);
            string _Code = Accounts.LastCodeMailedTo(_Address);

            CommonServiceResponse<bool> _Wrong = _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = _Code == "000000" ? "111111" : "000000" });
            CommonServiceResponse<bool> _Right = _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = _Code });
            // A code that has already been used is refused with the same 107 as a wrong code, so a
            // contact is verified only once.
            CommonServiceResponse<bool> _Twice = _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = _Code });

            Assert.True(_EmailId > 0);
            Assert.Equal(107, _Wrong.Error_value.ErrorCode);
            Assert.Equal(1, _Right.Result);
            Assert.Equal(107, _Twice.Error_value.ErrorCode);
            UserEmailIdViewModel _Email = Assert.Single(Profile(_User.Token).EmailList);
            Assert.Equal(_EmailId, _Email.EmailAddressID);
            Assert.Equal(_Address, _Email.EmailAddress);
            Assert.True(_Email.IsPrimary);
        }

        [Fact]
        public void AddedPhoneIsVerifiedWithTheCodeMailedToTheUser()
        {
            var _User = Accounts.SignedIn(_Service);
            long _PhoneId = AddPhone(_User.Token, "555 010 2030");
            // The code is looked up by the user's sign-up address, because that is where the
            // phone's code is mailed.
            CommonServiceResponse<bool> _Verify = _Service.VerifyPhoneNumber(With(_User.Token, new VerificationViewModel { VerificationToken = Accounts.LastCodeMailedTo(_User.UserName) }));

            Assert.Equal(1, _Verify.Result);
            UserPhoneViewModel _Phone = Assert.Single(Profile(_User.Token).PhoneList);
            Assert.Equal(new object[] { _PhoneId, "555 010 2030", "+1" }, new object[] { _Phone.PhoneID, _Phone.PhoneNumber, _Phone.CountryCode });
        }

        [Fact]
        public void ContactsAreCheckedBeforeTheyAreAdded()
        {
            var _User = Accounts.SignedIn(_Service);
            string _Address = Accounts.NewUserName();
            AddEmail(_User.Token, _Address);

            // Adding an address the user already has gives 114. A malformed email or phone number
            // gives 113.
            Assert.Equal(114, _Service.AddEmailId(With(_User.Token, new UserEmailIdViewModel { EmailAddress = _Address })).Error_value.ErrorCode);
            Assert.Equal(113, _Service.AddEmailId(With(_User.Token, new UserEmailIdViewModel { EmailAddress = "not-an-address" })).Error_value.ErrorCode);
            Assert.Equal(113, _Service.AddPhoneNumber(With(_User.Token, new UserPhoneViewModel { PhoneNumber = "call me" })).Error_value.ErrorCode);
        }

        [Fact]
        public void ResendContactVerificationReplacesTheCodeOfAnUnverifiedContact()
        {
            var _User = Accounts.SignedIn(_Service);
            string _Address = Accounts.NewUserName();
            long _EmailId = AddEmail(_User.Token, _Address);
            string _First = Accounts.LastCodeMailedTo(_Address);
            // ContactType 1 selects emails, while the deletion test uses 2 for phones.
            SetContactPrimaryViewModel _Contact = new SetContactPrimaryViewModel { ContactType = 1, ContactId = _EmailId };

            Assert.Equal(1, _Service.ResendContactVerification(With(_User.Token, _Contact)).Result);
            string _Second = Accounts.LastCodeMailedTo(_Address);
            // A resend may mail the same code again, so the old code is only checked to be void
            // when it differs from the new one.
            if (_First != _Second)
            {
                Assert.Equal(0, _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = _First }).Result);
            }
            Assert.Equal(1, _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = _Second }).Result);
            // Once the email is verified, a resend is refused with 116. Another user asking to
            // resend for this contact gets 115.
            Assert.Equal(116, _Service.ResendContactVerification(With(_User.Token, _Contact)).Error_value.ErrorCode);
            Assert.Equal(115, _Service.ResendContactVerification(With(Accounts.SignedIn(_Service).Token, _Contact)).Error_value.ErrorCode);
        }

        [Fact]
        public void SetPrimaryContactDetailLeavesOnePrimaryOfTheType()
        {
            var _User = Accounts.SignedIn(_Service);
            long _First = AddEmail(_User.Token, Accounts.NewUserName(), true);
            long _Second = AddEmail(_User.Token, Accounts.NewUserName());
            long _Phone = AddPhone(_User.Token, "5550001");

            // Making the second email primary must clear the first email's flag and leave exactly
            // one primary email, while keeping the first in the list. Naming a phone id under
            // ContactType 1 gives 115.
            CommonServiceResponse<bool> _Set = _Service.SetPrimaryContactDetail(With(_User.Token, new SetContactPrimaryViewModel { ContactType = 1, ContactId = _Second }));
            CommonServiceResponse<bool> _WrongType = _Service.SetPrimaryContactDetail(With(_User.Token, new SetContactPrimaryViewModel { ContactType = 1, ContactId = _Phone }));

            Assert.Equal(1, _Set.Result);
            Assert.Equal(115, _WrongType.Error_value.ErrorCode);
            Assert.Equal(new[] { _Second }, Profile(_User.Token).EmailList.Where(e => e.IsPrimary).Select(e => e.EmailAddressID));
            Assert.Contains(_First, Profile(_User.Token).EmailList.Select(e => e.EmailAddressID));
        }

        [Fact]
        public void DeletingContactsRemovesOnlyTheUsersOwn()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Email = AddEmail(_User.Token, Accounts.NewUserName());
            long _Phone = AddPhone(_User.Token, "5550002");
            long _PhoneTwo = AddPhone(_User.Token, "5550003");
            long _OthersPhone = AddPhone(_Other.Token, "5550004");

            // The failing calls run first, and the user must still have two phones afterwards. So
            // a delete of another user's phone fails with 102, and a list mixing one's own id with
            // another user's is refused as a whole with 115, without deleting the user's own id.
            // The comma list is accepted with or without a space after the comma.
            CommonServiceResponse<bool> _NotMine = _Service.DeletePhoneNumber(With(_User.Token, new ModuleIdRequestModel { ModuleId = _OthersPhone }));
            CommonServiceResponse<bool> _Mixed = _Service.DeleteContactsDetail(With(_User.Token, new SetContactPrimaryViewModel { ContactType = 2, ContactIds = _Phone + "," + _OthersPhone }));
            CommonServiceResponse<bool> _DeleteEmail = _Service.DeleteEmailId(With(_User.Token, new ModuleIdRequestModel { ModuleId = _Email }));
            Assert.Equal(2, Profile(_User.Token).PhoneList.Count);
            CommonServiceResponse<bool> _DeletePhones = _Service.DeleteContactsDetail(With(_User.Token, new SetContactPrimaryViewModel { ContactType = 2, ContactIds = _Phone + ", " + _PhoneTwo }));

            Assert.Equal(new long[] { 0, 0, 1, 1 }, new[] { _NotMine.Result, _Mixed.Result, _DeleteEmail.Result, _DeletePhones.Result });
            Assert.Equal(102, _NotMine.Error_value.ErrorCode);
            Assert.Equal(115, _Mixed.Error_value.ErrorCode);
            UserViewModel _Profile = Profile(_User.Token);
            Assert.Empty(_Profile.EmailList);
            Assert.Empty(_Profile.PhoneList);
            Assert.Single(Profile(_Other.Token).PhoneList);
            // Deleting an email that is already gone returns Result 0.
            Assert.Equal(0, _Service.DeleteEmailId(With(_User.Token, new ModuleIdRequestModel { ModuleId = _Email })).Result);
        }

        [Fact]
        public void PlaceListsLeadFromRegionToCity()
        {
            string _Token = Accounts.SignedIn(_Service).Token;
            // Each level's id filters the next: the region's ModuleId selects countries, CountryId
            // selects states and StateId selects cities. The region's CallModule names the call
            // for its next level. An empty filter is expected to return more than two countries.
            RegionViewModel _Region = _Service.GetRegionList(With(_Token, "")).Result_value.Single(r => r.RegionName == "Europe");
            CountryViewModel _Country = _Service.GetCountryList(With(_Token, new FilterViewModel { ModuleId = _Region.ModuleId })).Result_value.Single(c => c.CountryName == "United Kingdom");
            List<StateViewModel> _States = _Service.GetStateList(With(_Token, new FilterViewModel { ModuleId = _Country.CountryId })).Result_value;
            List<CityViewModel> _Cities = _Service.GetCityList(With(_Token, new FilterViewModel { ModuleId = _States.Single(s => s.StateName == "Scotland").StateId })).Result_value;

            Assert.Equal("GetCountryList", _Region.CallModule);
            Assert.Equal(new[] { "England", "Scotland" }, _States.Select(s => s.StateName));
            Assert.Equal(new[] { "Edinburgh", "Glasgow" }, _Cities.Select(c => c.CityName));
            Assert.True(_Service.GetCountryList(With(_Token, new FilterViewModel())).Result_value.Count > 2);
        }

        [Fact]
        public void UserLocationsAreAddedListedAndDeleted()
        {
            var _User = Accounts.SignedIn(_Service);
            long _First = AddLocation(_User.Token, "United States", "California", "San Francisco").Result_value;
            // Canada is added with an empty state, yet the listing is expected to report Ontario
            // for Toronto. The second location, which is the primary one, comes first.
            long _Second = AddLocation(_User.Token, "Canada", "", "Toronto", true).Result_value;

            List<UserLocationViewModel> _Locations = _Service.GetUserLocationList(With(_User.Token, "")).Result_value;
            Assert.Equal(new[] { _Second, _First }, _Locations.Select(l => l.AddressID));
            Assert.Equal(new object[] { "Toronto", "Ontario", "Canada", true }, new object[] { _Locations[0].City, _Locations[0].StateName, _Locations[0].CountryName, _Locations[0].PrimaryAddress });
            Assert.False(_Locations[1].PrimaryAddress);
            Assert.Equal(new[] { 40.7m, -74m }, new[] { _Locations[1].Latitude, _Locations[1].Logitude });
            UserLocationViewModel _InProfile = Profile(_User.Token).AddressList.Single(l => l.AddressID == _First);
            Assert.Equal(new object[] { "San Francisco", "1 Main & 2nd <Ave>", 40.7m, -74m }, new object[] { _InProfile.City, _InProfile.Street, _InProfile.Latitude, _InProfile.Logitude });

            Assert.Equal(1, _Service.DeleteUserLocation(With(_User.Token, new ModuleIdRequestModel { ModuleId = _First })).Result);
            Assert.Equal(new[] { _Second }, _Service.GetUserLocationList(With(_User.Token, "")).Result_value.Select(l => l.AddressID));
        }

        [Fact]
        public void LocationsNeedKnownPlacesAndOnlyTheOwnerDeletesThem()
        {
            var _User = Accounts.SignedIn(_Service);
            long _Location = AddLocation(_User.Token, "Germany", "Bavaria", "Munich").Result_value;

            // An unknown country fails with the text Country not found. A state outside the
            // country, or a city outside the state, gives 117. Deleting another user's location
            // also gives 117 and leaves the owner's one location in place.
            Assert.Equal("Country not found.", AddLocation(_User.Token, "Atlantis", "", "").Error_value.ErrorText);
            Assert.Equal(117, AddLocation(_User.Token, "Germany", "Texas", "").Error_value.ErrorCode);
            Assert.Equal(117, AddLocation(_User.Token, "Germany", "Bavaria", "Berlin").Error_value.ErrorCode);
            CommonServiceResponse<bool> _NotMine = _Service.DeleteUserLocation(With(Accounts.SignedIn(_Service).Token, new ModuleIdRequestModel { ModuleId = _Location }));
            Assert.Equal(117, _NotMine.Error_value.ErrorCode);
            Assert.Single(_Service.GetUserLocationList(With(_User.Token, "")).Result_value);
        }

        [Fact]
        public void SearchUserPagesOtherVerifiedMembers()
        {
            // A random surname limits the search to this test's users, and the lower-cased filter
            // is still expected to find them. The searching user is left out, which leaves 2
            // results at 10 per page, in the order the users were created. Page 2 is empty but
            // still reports 2 in total.
            string _Marker = "Zq" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var _Me = Accounts.SignedIn(_Service);
            var _Found = new[] { Accounts.SignedIn(_Service), Accounts.SignedIn(_Service), _Me };
            foreach (var _User in _Found)
            {
                _Service.UpdateUserProfileDetail(With(_User.Token, new UserBasicInfoViewModel { FirstName = "Sam", LastName = _Marker }));
            }
            AddLocation(_Found[0].Token, "India", "Karnataka", "Bengaluru");

            var _Page = _Service.SearchUser(With(_Me.Token, new CommonPagingFilterRequest<string> { PageIndex = 1, Filter = _Marker.ToLower() })).Result_value;
            var _Next = _Service.SearchUser(With(_Me.Token, new CommonPagingFilterRequest<string> { PageIndex = 2, Filter = _Marker })).Result_value;

            Assert.Equal(new[] { 2, 10 }, new[] { _Page.TotalRecords, _Page.RecordsPerPage });
            Assert.Equal(new[] { _Found[0].UserId, _Found[1].UserId }, _Page.SearchResult.Select(u => u.UserId));
            Assert.Equal("Sam " + _Marker, _Page.SearchResult[0].FullName);
            // The location of the first user is expected as city, state and country joined by
            // commas.
            Assert.Equal("Bengaluru, Karnataka, India", _Page.SearchResult[0].Location);
            Assert.Empty(_Next.SearchResult);
            Assert.Equal(2, _Next.TotalRecords);
        }

        [Fact]
        public void OtherMembersSeeOnlyVerifiedContacts()
        {
            // Only the verified email is shown to a viewer, while the owner's own profile still
            // lists both emails. An unknown user id of -1 gives 112.
            var _User = Accounts.SignedIn(_Service);
            string _Verified = Accounts.NewUserName();
            AddEmail(_User.Token, _Verified);
            _Service.VerifyEmailVerificationCode(new VerificationViewModel { UserId = _User.UserId, VerificationToken = Accounts.LastCodeMailedTo(_Verified) });
            AddEmail(_User.Token, Accounts.NewUserName());
            string _Viewer = Accounts.SignedIn(_Service).Token;

            CommonServiceResponse<UserViewModel> _Seen = _Service.GetOtherUserProfile(With(_Viewer, new ModuleIdRequestModel { ModuleId = _User.UserId }));
            CommonServiceResponse<UserViewModel> _Missing = _Service.GetOtherUserProfile(With(_Viewer, new ModuleIdRequestModel { ModuleId = -1 }));

            Assert.Equal(_User.UserName, _Seen.Result_value.UserName);
            Assert.Equal(_Verified, Assert.Single(_Seen.Result_value.EmailList).EmailAddress);
            Assert.Equal(2, Profile(_User.Token).EmailList.Count);
            Assert.Equal(112, _Missing.Error_value.ErrorCode);
        }

        [Fact]
        public void ProfilesCountAndRateTheMembersStoredItems()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Viewer = Accounts.SignedIn(_Service);
            // The user makes a band and a producer profile, and the viewer rates the user 4 and
            // the band 2. Both the own view and the viewer's view report one band, a band rating
            // of 2, an overall rating of 3 (the mean of the two ratings given) and the producer
            // id.
            long _BandId = _Service.AddBandDetail(With(_User.Token, new BandDetailViewModel { BandTitle = "My band", CategoryId = 1, SubCategoryId = 2, BandMemberList = new List<BandMemberViewModel>() })).Result_value;
            // Producer creation takes a multipart form, built here with Accounts.Form and no file
            // part.
            long _ProducerId = _Service.CreateProducerProfile(Form(null, null, "AuthenticationToken", _User.Token, "CompanyName", "My studio")).Result_value;
            _Service.AddModuleRating(With(_Viewer.Token, new RatingViewModel { Rating = 4, Module = CMModules.User, ModuleId = _User.UserId }));
            _Service.AddModuleRating(With(_Viewer.Token, new RatingViewModel { Rating = 2, Module = CMModules.BAND, ModuleId = _BandId }));

            UserViewModel _Own = Profile(_User.Token);
            UserViewModel _Other = _Service.GetOtherUserProfile(With(_Viewer.Token, new ModuleIdRequestModel { ModuleId = _User.UserId })).Result_value;

            foreach (UserViewModel _Seen in new[] { _Own, _Other })
            {
                Assert.Equal(1, _Seen.BandCount);
                Assert.Equal(2f, _Seen.BandRating);
                Assert.Equal(3f, _Seen.UserOverallRating);
                Assert.Equal(_ProducerId, _Seen.ProducerId);
            }
            // Only the user's own profile is checked for the band list and a non-empty
            // SkillMaster.
            Assert.Equal(_BandId, Assert.Single(_Own.UserBandList).BandId);
            Assert.NotEmpty(_Own.SkillMaster);
        }

        [Fact]
        public void BeatsExchangeFindsTheMemberByIdOrCode()
        {
            var _User = Accounts.SignedIn(_Service);
            string _Viewer = Accounts.SignedIn(_Service).Token;
            long _Code = Profile(_User.Token).UserCode;

            // The lookup by id returns UserBasicInfoViewModel and the one by code returns
            // UserViewModel. A negative code gives 112.
            CommonServiceResponse<UserBasicInfoViewModel> _ById = _Service.GetUserInfoForBeatsExchange(With(_Viewer, new BeatsExchangeUserDetailViewModel { UserId = _User.UserId }));
            CommonServiceResponse<UserViewModel> _ByCode = _Service.GetUserInfoForBeatsExchangeByCode(With(_Viewer, new BeatsExchangeUserDetailViewModel { UserCode = _Code }));
            CommonServiceResponse<UserViewModel> _NoCode = _Service.GetUserInfoForBeatsExchangeByCode(With(_Viewer, new BeatsExchangeUserDetailViewModel { UserCode = -5 }));

            MemoryStream _Json = new MemoryStream();
            // The by-id response is written with DataContractJsonSerializer to check that UserName
            // appears under exactly that key in the JSON.
            new DataContractJsonSerializer(typeof(CommonServiceResponse<UserBasicInfoViewModel>)).WriteObject(_Json, _ById);
            Assert.Contains("\"UserName\":\"" + _User.UserName + "\"", Encoding.UTF8.GetString(_Json.ToArray()));
            Assert.Equal(_User.UserId, _ByCode.Result_value.UserID);
            Assert.Equal(_Code, _ByCode.Result_value.UserCode);
            Assert.Equal(112, _NoCode.Error_value.ErrorCode);
        }
    }
}
