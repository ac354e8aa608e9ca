/*
 * Drives the for-sale equipment calls of CMService from the outside and checks their results and
 * error codes. Each test signs in fresh accounts and creates items through NewEquipment, which
 * first adds a location and asserts the add worked. It then calls the service as the owner and as
 * other users. The private helpers build the paging wrapper, the filter, the upload form and the
 * id lists, so each test reads as a sequence of service calls. Mine and BuyIt reduce the list
 * responses to their first page, and BuyIt further to ids in returned order. Several tests change
 * one request object between calls, so later calls inherit earlier changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrivoRo.Models.Common;
using PrivoRo.Models.ForSale;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Equipment for sale: a seller's own list, changes, publishing and deleting, the buy-it lists,
    /// favourites, last visit, a seller's other items, descriptions and images. Browsing tests put
    /// their equipment at a position and postal code no other test uses.
    /// </summary>
    public class ForSaleTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own service
        /// object while the Random below is shared by all.
        /// </summary>
        private readonly CMService _Service = new CMService();
        /// <summary>
        /// Static, and so shared across test instances that xUnit may run in parallel;
        /// System.Random is not thread-safe, hence the lock in SomeZip.
        /// </summary>
        private static readonly Random _Random = new Random();

        private static string SomeZip()
        {
            // Next excludes its upper bound, so the result is "Z" plus an eight-digit number from
            // 10000000 to 99999998, e.g. "Z48213077". The letter means it can never equal the
            // all-digit default "80331".
            lock (_Random) { return "Z" + _Random.Next(10000000, 99999999); }
        }

        private long NewLocation(string Token, decimal Latitude, decimal Longitude, string Zip)
        {
            // Only the zip and coordinates vary; country, state, city and street are fixed. Result
            // is not checked here, so a failed add would surface later as a bad LocationId.
            // Logitude is the property's own spelling.
            return _Service.AddUserLocation(With(Token, new UserLocationViewModel { CountryName = "Germany", StateName = "Bavaria", City = "Munich", Street = "2 Side St", Zip = Zip, Latitude = Latitude, Logitude = Longitude })).Result_value;
        }

        /// <summary>
        /// Every call adds a fresh location, so no two items share a LocationId. Defaults are
        /// category 1, subcategory 2, price 100 at (1, 1) in zip 80331, and shipping and tax are
        /// always 10 and 2.
        /// </summary>
        internal AddUpdateEquipmentViewModel NewEquipment(string Token, string Title, decimal Price = 100m, decimal Latitude = 1m, decimal Longitude = 1m, string Zip = "80331", int SubCategoryId = 2)
        {
            var _Item = new AddUpdateEquipmentViewModel
            {
                Title = Title, Description = "Good condition", CategoryId = 1, SubCategoryId = SubCategoryId, LocationId = NewLocation(Token, Latitude, Longitude, Zip),
                EquipmentPrice = Price, ShippingCharges = 10m, TaxCharges = 2m, CurrencyId = 1
            };
            CommonServiceResponse<long> _Added = _Service.AddEquipment(With(Token, _Item));
            // Fails the calling test at once if the add is rejected, instead of later with a zero
            // id.
            Assert.Equal(1, _Added.Result);
            // The new id is written back so the same model can be sent straight to
            // UpdateEquipmentDetail.
            _Item.EquipmentId = _Added.Result_value;
            return _Item;
        }

        private static CommonPagingFilterRequest<T> Page<T>(T Filter, int Index = 1)
        {
            // Only the page index and filter are set; page size is left to the service, which the
            // nearest-first test expects to be 10.
            return new CommonPagingFilterRequest<T> { PageIndex = Index, Filter = Filter };
        }

        private List<EquipmentViewModel> Mine(string Token)
        {
            // An empty filter on page 1; the tests use fresh accounts, so they can call Single on
            // the result when one item was added.
            return _Service.GetUserEquipmentList(With(Token, Page(new EquipmentFilterRequest()))).Result_value.SearchResult;
        }

        private static EquipmentFilterRequest Filter(string Zip, decimal Latitude = 0m, decimal Longitude = 0m)
        {
            // Starts with no subcategories, zero coordinates and default Money for both price
            // bounds; the price-sort test expects these defaults not to narrow the search.
            return new EquipmentFilterRequest
            {
                CategoryId = 1, SubCategoryId = new List<int>(), PostalCode = Zip, MinimumPrice = new Money(), MaximumPrice = new Money(),
                UserLocation = new GeoLocationViewModel { Latitude = Latitude, Longitude = Longitude }
            };
        }

        private List<long> BuyIt(string Token, EquipmentFilterRequest Filter)
        {
            // Uses the Filter variant of the buy-it search, keeps page 1 only and keeps the
            // service's order, so order assertions apply to the ids directly.
            return _Service.GetBuyItEquipmentListFilter(With(Token, Page(Filter))).Result_value.SearchResult.Select(e => e.EquipmentId).ToList();
        }

        private CommonServiceResponse<MediaViewModel> Upload(string Token, long EquipmentId)
        {
            // Builds a form with fixed bytes and the name amp.png, with the token and equipment id
            // as string fields.
            return _Service.UploadEquipmentImage(Form(Encoding.UTF8.GetBytes("PNGDATA"), "amp.png", "authenticationtoken", Token, "equipmentid", EquipmentId.ToString()));
        }

        [Fact]
        public void CategoriesComeWithTheirSubCategories()
        {
            var _User = Accounts.SignedIn(_Service);

            // Passes 0 as the request payload and reads the whole category tree.
            List<ForSaleCategoryViewModel> _Categories = _Service.GetForSaleSubCategorySubCategoryList(With(_User.Token, 0)).Result_value;

            ForSaleCategoryViewModel _Guitars = _Categories.Single(c => c.CategoryID == 1);
            Assert.Equal("Guitars & Basses", _Guitars.CategoryName);
            // Subcategory names must come in this exact order for category 1.
            Assert.Equal(new[] { "Acoustic Guitars", "Electric Guitars", "Bass Guitars" }, _Guitars.SubCategories.Select(s => s.SubCategoryName));
            Assert.All(_Categories, c => Assert.NotEmpty(c.SubCategories));
        }

        [Fact]
        public void AddedEquipmentIsListedAsItsOwnerSentIt()
        {
            var _Owner = Accounts.SignedIn(_Service);
            // Eight hex characters of a new GUID make the address differ on each run.
            long _Email = _Service.AddEmailId(With(_Owner.Token, new UserEmailIdViewModel { EmailAddress = "shop" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com" })).Result_value;
            var _Item = new AddUpdateEquipmentViewModel
            {
                Title = "Amp <50W> & cab", Description = "Tube amp", CategoryId = 5, SubCategoryId = 11, EmailContactId = _Email,
                LocationId = NewLocation(_Owner.Token, 48.1m, 11.5m, "80331"), EquipmentPrice = 450.5m, ShippingCharges = 25m, TaxCharges = 9m, CurrencyId = 1
            };

            CommonServiceResponse<long> _Added = _Service.AddEquipment(With(_Owner.Token, _Item));
            EquipmentViewModel _Listed = Mine(_Owner.Token).Single();

            Assert.Equal(_Added.Result_value, _Listed.EquipmentId);
            Assert.Equal("Amp <50W> & cab", _Listed.Title);
            Assert.Equal("Amplifiers", _Listed.Category);
            Assert.Equal("Guitar Amps", _Listed.SubCategory);
            // Prices go in as decimal but Money.Amount is compared as double, and CurrencyId 1 is
            // expected to map to USD.
            Assert.Equal(450.5d, _Listed.Price.Amount);
            Assert.Equal(CurrenyCodes.USD, _Listed.Price.Currency);
            Assert.Equal(25d, _Listed.ShippingCharge.Amount);
            Assert.Equal(9d, _Listed.Tax.Amount);
            Assert.Equal(48.1m, _Listed.ItemLocation.Latitude);
            Assert.Equal("Munich", _Listed.ItemLocation.City);
            Assert.Equal(_Email, _Listed.ItemEmailDetail.EmailAddressID);
            Assert.Equal(_Owner.UserId, _Listed.OwnerId);
            // A newly added item is expected to be published (1) straight away.
            Assert.Equal(1, _Listed.Publish);
            Assert.True(_Listed.CreatedDate > 0);
            // On add, created and modified stamps must be equal.
            Assert.Equal(_Listed.CreatedDate, _Listed.ModifiedDate);
        }

        [Fact]
        public void EquipmentIsAddedAndChangedOnlyWithValidOwnData()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            AddUpdateEquipmentViewModel _Item = NewEquipment(_Owner.Token, "Bass");
            // The second item is only needed for its location, which belongs to the other user.
            long _OthersLocation = NewEquipment(_Other.Token, "Drum").LocationId;

            _Item.Title = "Fretless bass";
            _Item.SubCategoryId = 3;
            _Item.EquipmentPrice = 300m;
            // The steps below all reuse and mutate _Item, so their order matters: each call sees
            // every earlier change.
            CommonServiceResponse<long> _Updated = _Service.UpdateEquipmentDetail(With(_Owner.Token, _Item));
            // Identical data sent by a non-owner is expected to fail with 105.
            CommonServiceResponse<long> _ByOther = _Service.UpdateEquipmentDetail(With(_Other.Token, _Item));
            _Item.SubCategoryId = 6;
            // Subcategory 6 with category 1 is expected to fail with 102.
            CommonServiceResponse<long> _WrongSubCategory = _Service.UpdateEquipmentDetail(With(_Owner.Token, _Item));
            _Item.SubCategoryId = 3;
            _Item.LocationId = _OthersLocation;
            // An add, not an update, using the other user's location; expected to fail with 106.
            CommonServiceResponse<long> _AtOthersPlace = _Service.AddEquipment(With(_Owner.Token, _Item));
            _Item.EquipmentId = 0;
            // EquipmentId 0 names no item, so the update is expected to fail with 103.
            CommonServiceResponse<long> _Missing = _Service.UpdateEquipmentDetail(With(_Owner.Token, _Item));
            _Item.Title = " ";
            // LocationId is still the other user's here, yet the test expects 102 for the blank
            // title, not 106.
            CommonServiceResponse<long> _NoTitle = _Service.AddEquipment(With(_Owner.Token, _Item));

            Assert.Equal(1, _Updated.Result);
            // Single also shows that neither rejected add created a second item.
            EquipmentViewModel _Listed = Mine(_Owner.Token).Single();
            Assert.Equal("Fretless bass", _Listed.Title);
            // Subcategory 3 is expected to list as Bass Guitars.
            Assert.Equal("Bass Guitars", _Listed.SubCategory);
            Assert.Equal(300d, _Listed.Price.Amount);
            Assert.Equal(105, _ByOther.Error_value.ErrorCode);
            Assert.Equal(102, _WrongSubCategory.Error_value.ErrorCode);
            Assert.Equal(106, _AtOthersPlace.Error_value.ErrorCode);
            Assert.Equal(103, _Missing.Error_value.ErrorCode);
            Assert.Equal(102, _NoTitle.Error_value.ErrorCode);
        }

        [Fact]
        public void UnpublishedEquipmentIsSeenOnlyByItsOwner()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Buyer = Accounts.SignedIn(_Service);
            string _Zip = SomeZip();
            long _Id = NewEquipment(_Owner.Token, "Synth", Zip: _Zip).EquipmentId;
            var _Module = new ModuleIdRequestModel { ModuleId = _Id };
            // The list calls below take a page wrapper around an empty string rather than a filter
            // object.
            var _Strings = Page("");

            CommonServiceResponse<bool> _ByOther = _Service.UpdateEquipmentPublishDetail(With(_Buyer.Token, new MakePublishUnPublishRequest { ModuleId = _Id, Publish = 0 }));
            CommonServiceResponse<bool> _Unpublished = _Service.UpdateEquipmentPublishDetail(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Id, Publish = 0 }));

            // A non-owner's publish change gives Result 0; no error code is checked.
            Assert.Equal(0, _ByOther.Result);
            Assert.True(_Unpublished.Result_value);
            Assert.Equal(0, Mine(_Owner.Token).Single().Publish);
            Assert.Empty(BuyIt(_Buyer.Token, Filter(_Zip)));
            // Once unpublished, a last-visit call from another user is expected to fail with 112.
            Assert.Equal(112, _Service.GetLastVisitEquipmentDetail(With(_Buyer.Token, _Module)).Error_value.ErrorCode);
            // A non-owner gets an empty description while the owner still gets the text.
            Assert.Equal("", _Service.GetEquipmentDescription(With(_Buyer.Token, _Module)).Result_value);
            Assert.Equal("Good condition", _Service.GetEquipmentDescription(With(_Owner.Token, _Module)).Result_value);
            // This list is expected to be empty while the owner's only item is unpublished.
            Assert.Empty(_Service.GetUserEquipmentList_RedeemBeat(With(_Owner.Token, _Strings)).Result_value.SearchResult);

            // Result is not checked here; the two asserts after it show the item is back.
            _Service.UpdateEquipmentPublishDetail(With(_Owner.Token, new MakePublishUnPublishRequest { ModuleId = _Id, Publish = 1 }));
            Assert.Equal(new[] { _Id }, BuyIt(_Buyer.Token, Filter(_Zip)));
            Assert.Equal(_Id, _Service.GetUserEquipmentList_RedeemBeat(With(_Owner.Token, _Strings)).Result_value.SearchResult.Single().EquipmentId);
        }

        [Fact]
        public void DeletedEquipmentLeavesEveryList()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            string _Zip = SomeZip();
            long _Id = NewEquipment(_Owner.Token, "Cymbal", Zip: _Zip).EquipmentId;
            var _Module = new ModuleIdRequestModel { ModuleId = _Id };
            // The fan favourites and visits the item first, so the deletion has entries to clear
            // from those lists.
            _Service.AddEquipmentToFavouriteList(With(_Fan.Token, _Module));
            _Service.GetLastVisitEquipmentDetail(With(_Fan.Token, _Module));

            CommonServiceResponse<bool> _ByOther = _Service.DeleteEquipment(With(_Fan.Token, _Module));
            // The request carries CMModules.Space as its module, and the owner's delete is still
            // expected to succeed.
            CommonServiceResponse<bool> _Deleted = _Service.DeleteEquipment(With(_Owner.Token, new ModuleIdRequestModel { ModuleId = _Id, Module = CMModules.Space }));
            // A second delete is expected to report 103.
            CommonServiceResponse<bool> _Again = _Service.DeleteEquipment(With(_Owner.Token, _Module));

            Assert.Equal(105, _ByOther.Error_value.ErrorCode);
            Assert.True(_Deleted.Result_value);
            Assert.Equal(103, _Again.Error_value.ErrorCode);
            Assert.Empty(Mine(_Owner.Token));
            Assert.Empty(BuyIt(_Fan.Token, Filter(_Zip)));
            Assert.Empty(_Service.GetFavouriteEquipmentList(With(_Fan.Token, Page(""))).Result_value.SearchResult);
            // The visit made before deletion is expected not to survive; an empty request then
            // gives 112.
            Assert.Equal(112, _Service.GetLastVisitEquipmentDetail(With(_Fan.Token, new ModuleIdRequestModel())).Error_value.ErrorCode);
            // Other-detail for the deleted id is expected to fail with 101.
            Assert.Equal(101, _Service.GetEquipmentOtherDetail(With(_Fan.Token, _Module)).Error_value.ErrorCode);
        }

        [Fact]
        public void BuyItListShowsOthersEquipmentNearestFirstInTheChosenSubCategories()
        {
            var _Seller = Accounts.SignedIn(_Service);
            var _Buyer = Accounts.SignedIn(_Service);
            decimal _Lat = SomePlace(), _Long = SomePlace();
            // Latitude offsets of 0.02 and 0.01 put Far and Near at growing distance from the
            // search point; Acoustic lies on it.
            long _Far = NewEquipment(_Seller.Token, "Far guitar", Latitude: _Lat + 0.02m, Longitude: _Long).EquipmentId;
            long _Near = NewEquipment(_Seller.Token, "Near guitar", Latitude: _Lat + 0.01m, Longitude: _Long).EquipmentId;
            long _Acoustic = NewEquipment(_Seller.Token, "Near acoustic", Latitude: _Lat, Longitude: _Long, SubCategoryId: 1).EquipmentId;
            // The buyer's own item sits exactly on the search point and must still be left out.
            NewEquipment(_Buyer.Token, "Own guitar", Latitude: _Lat, Longitude: _Long);
            // No postal code, so the search runs from the coordinates alone.
            EquipmentFilterRequest _Electric = Filter(null, _Lat, _Long);
            _Electric.SubCategoryId = new List<int> { 2 };

            // Uses the plain buy-it call, not the Filter variant that BuyIt wraps.
            CommonPagingResultContainer<List<EquipmentViewModel>> _Found = _Service.GetBuyItEquipmentList(With(_Buyer.Token, Page(_Electric))).Result_value;
            _Electric.SubCategoryId = new List<int> { 1, 2 };
            // With subcategories 1 and 2 the acoustic item, at distance 0, must come first,
            // followed by Near and Far.
            List<long> _Both = _Service.GetBuyItEquipmentList(With(_Buyer.Token, Page(_Electric))).Result_value.SearchResult.Take(3).Select(e => e.EquipmentId).ToList();

            // Only the leading ids are checked, so any items further away leave the test
            // unaffected; TotalRecords is likewise only bounded below.
            Assert.Equal(new[] { _Near, _Far }, _Found.SearchResult.Take(2).Select(e => e.EquipmentId));
            Assert.DoesNotContain(_Found.SearchResult, e => e.EquipmentId == _Acoustic || e.OwnerId == _Buyer.UserId);
            // The expected owner name is the one the shared sign-in helper's accounts carry.
            Assert.Equal("Test", _Found.SearchResult[0].OwnerName);
            Assert.Equal(1, _Found.PageIndex);
            Assert.Equal(10, _Found.RecordsPerPage);
            Assert.True(_Found.TotalRecords >= 2);
            Assert.Equal(new[] { _Acoustic, _Near, _Far }, _Both);
        }

        [Fact]
        public void BuyItFilterKeepsPriceRangeAndSellerRatingAndSorts()
        {
            var _Seller = Accounts.SignedIn(_Service);
            var _Unrated = Accounts.SignedIn(_Service);
            var _Buyer = Accounts.SignedIn(_Service);
            string _Zip = SomeZip();
            // Prices 50, 150, 900 and 120, added in this order, which is also their age order.
            long _Cheap = NewEquipment(_Seller.Token, "Cheap", 50m, Zip: _Zip).EquipmentId;
            long _Mid = NewEquipment(_Seller.Token, "Mid", 150m, Zip: _Zip).EquipmentId;
            long _Dear = NewEquipment(_Seller.Token, "Dear", 900m, Zip: _Zip).EquipmentId;
            long _Other = NewEquipment(_Unrated.Token, "Unrated", 120m, Zip: _Zip).EquipmentId;
            // Only Mid is rated, with 4, by the buyer.
            _Service.AddModuleRating(With(_Buyer.Token, new RatingViewModel { Module = CMModules.EQUIPMENT, ModuleId = _Mid, Rating = 4, RatingTitle = "Fair" }));

            EquipmentFilterRequest _Filter = Filter(_Zip);
            _Filter.SortPriceBy = EquipmentSortOrder.Descending;
            // Descending price: 900, 150, 120, 50, giving Dear, Mid, Other, Cheap.
            List<long> _ByPrice = BuyIt(_Buyer.Token, _Filter);
            _Filter.SortPriceBy = EquipmentSortOrder.None;
            _Filter.SortEquipmentAgeBy = EquipmentSortOrder.Descending;
            // Price sort is reset first; descending age is expected to give creation order, i.e.
            // oldest first.
            List<long> _OldestFirst = BuyIt(_Buyer.Token, _Filter);
            _Filter.MinimumPrice = new Money(100, CurrenyCodes.USD);
            _Filter.MaximumPrice = new Money(500, CurrenyCodes.USD);
            // Age sort is still active, so the two items between 100 and 500 USD (150 and 120)
            // come in creation order: Mid, Other.
            List<long> _InRange = BuyIt(_Buyer.Token, _Filter);
            _Filter.SellerRating = 4;
            // Price bounds and age sort stay set; of Mid and Other only Mid carries a rating, so
            // the unrated seller's item is expected to drop out.
            List<EquipmentViewModel> _WellRated = _Service.GetBuyItEquipmentListFilter(With(_Buyer.Token, Page(_Filter))).Result_value.SearchResult;

            Assert.Equal(new[] { _Dear, _Mid, _Other, _Cheap }, _ByPrice);
            Assert.Equal(new[] { _Cheap, _Mid, _Dear, _Other }, _OldestFirst);
            Assert.Equal(new[] { _Mid, _Other }, _InRange);
            EquipmentViewModel _Rated = _WellRated.Single();
            Assert.Equal(_Mid, _Rated.EquipmentId);
            // OwnerRating is a float, and UserRating is expected to carry the buyer's own rating
            // title.
            Assert.Equal(4f, _Rated.OwnerRating);
            Assert.Equal("Fair", _Rated.UserRating.RatingTitle);
        }

        [Fact]
        public void FavouritesAreAddedOnceAndRemoved()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Fan = Accounts.SignedIn(_Service);
            long _First = NewEquipment(_Owner.Token, "Mic").EquipmentId;
            long _Second = NewEquipment(_Owner.Token, "Interface").EquipmentId;

            CommonServiceResponse<long> _Added = _Service.AddEquipmentToFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _First }));
            _Service.AddEquipmentToFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _Second }));
            // Adding the same item again is expected to fail with 108.
            CommonServiceResponse<long> _Twice = _Service.AddEquipmentToFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _First }));
            // Id 0 names no item and is expected to fail with 103.
            CommonServiceResponse<long> _Missing = _Service.AddEquipmentToFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = 0 }));
            List<EquipmentViewModel> _Listed = _Service.GetFavouriteEquipmentList(With(_Fan.Token, Page(""))).Result_value.SearchResult;
            CommonServiceResponse<bool> _Removed = _Service.RemoveEquipmentFromFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _Second }));
            CommonServiceResponse<bool> _RemovedAgain = _Service.RemoveEquipmentFromFavouriteList(With(_Fan.Token, new ModuleIdRequestModel { ModuleId = _Second }));

            Assert.True(_Added.Result_value > 0);
            Assert.Equal(108, _Twice.Error_value.ErrorCode);
            Assert.Equal(103, _Missing.Error_value.ErrorCode);
            // The most recently added favourite is expected first.
            Assert.Equal(new[] { _Second, _First }, _Listed.Select(e => e.EquipmentId));
            // The id returned by the add must match the FavouriteId listed for that item.
            Assert.Equal(_Added.Result_value, _Listed[1].FavouriteId);
            Assert.True(_Removed.Result_value);
            // Removing an item no longer favoured gives Result 0, not an error code.
            Assert.Equal(0, _RemovedAgain.Result);
            Assert.Equal(_First, _Service.GetFavouriteEquipmentList(With(_Fan.Token, Page(""))).Result_value.SearchResult.Single().EquipmentId);
        }

        [Fact]
        public void LastVisitReturnsTheEquipmentSeenLast()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Visitor = Accounts.SignedIn(_Service);
            long _First = NewEquipment(_Owner.Token, "Kit").EquipmentId;
            long _Second = NewEquipment(_Owner.Token, "Snare").EquipmentId;

            // A call with an id records the visit and returns the item itself.
            CommonServiceResponse<EquipmentViewModel> _Seen = _Service.GetLastVisitEquipmentDetail(With(_Visitor.Token, new ModuleIdRequestModel { ModuleId = _First }));
            _Service.GetLastVisitEquipmentDetail(With(_Visitor.Token, new ModuleIdRequestModel { ModuleId = _Second }));
            // A call with no id returns the item visited last, here _Second.
            CommonServiceResponse<EquipmentViewModel> _Last = _Service.GetLastVisitEquipmentDetail(With(_Visitor.Token, new ModuleIdRequestModel()));

            Assert.Equal("Kit", _Seen.Result_value.Title);
            Assert.Equal("Test", _Seen.Result_value.OwnerName);
            Assert.Equal(_Second, _Last.Result_value.EquipmentId);
            // The owner created both items but visited neither, so 112 is expected.
            Assert.Equal(112, _Service.GetLastVisitEquipmentDetail(With(_Owner.Token, new ModuleIdRequestModel())).Error_value.ErrorCode);
        }

        [Fact]
        public void SellerListShowsHisOtherPublishedEquipment()
        {
            var _Seller = Accounts.SignedIn(_Service);
            var _Buyer = Accounts.SignedIn(_Service);
            long _Seen = NewEquipment(_Seller.Token, "Seen").EquipmentId;
            long _Older = NewEquipment(_Seller.Token, "Older").EquipmentId;
            long _Newer = NewEquipment(_Seller.Token, "Newer").EquipmentId;
            long _Hidden = NewEquipment(_Seller.Token, "Hidden").EquipmentId;
            // The hidden item is unpublished so it must not appear in the seller list.
            _Service.UpdateEquipmentPublishDetail(With(_Seller.Token, new MakePublishUnPublishRequest { ModuleId = _Hidden, Publish = 0 }));

            // The request names one of the seller's items; the result is expected to exclude that
            // item and the unpublished one, with newest first.
            CommonPagingResultContainer<List<EquipmentViewModel>> _Others = _Service.GetAllEquipmentOfSeller(With(_Buyer.Token, Page(new ModuleIdRequestModel { ModuleId = _Seen }))).Result_value;

            Assert.Equal(new[] { _Newer, _Older }, _Others.SearchResult.Select(e => e.EquipmentId));
            Assert.Equal(2, _Others.TotalRecords);
            // Id 0 is expected to give an empty list rather than an error.
            Assert.Empty(_Service.GetAllEquipmentOfSeller(With(_Buyer.Token, Page(new ModuleIdRequestModel { ModuleId = 0 }))).Result_value.SearchResult);
        }

        [Fact]
        public void DescriptionAndOtherDetailComeFromTheItem()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Buyer = Accounts.SignedIn(_Service);
            var _Module = new ModuleIdRequestModel { ModuleId = NewEquipment(_Owner.Token, "Monitor").EquipmentId };

            _Service.AddModuleRating(With(_Buyer.Token, new RatingViewModel { Module = CMModules.EQUIPMENT, ModuleId = _Module.ModuleId, Rating = 4, RatingTitle = "Fair" }));
            CommonServiceResponse<string> _Description = _Service.GetEquipmentDescription(With(_Buyer.Token, _Module));
            // Other-detail is expected to bundle the description with the buyer's rating of the
            // item.
            CommonServiceResponse<EquipmentOtherDetialViewModel> _Other = _Service.GetEquipmentOtherDetail(With(_Buyer.Token, _Module));
            CommonServiceResponse<string> _MissingDescription = _Service.GetEquipmentDescription(With(_Buyer.Token, new ModuleIdRequestModel()));

            Assert.Equal("Good condition", _Description.Result_value);
            Assert.Equal("Good condition", _Other.Result_value.EquipmentDescription);
            Assert.Equal(CMModules.EQUIPMENT, _Other.Result_value.UserRating.Module);
            // Compared as boxed objects, so Rating must be an int 4 to equal the boxed literal.
            Assert.Equal(new object[] { 4, "Fair", _Module.ModuleId }, new object[] { _Other.Result_value.UserRating.Rating, _Other.Result_value.UserRating.RatingTitle, _Other.Result_value.UserRating.ModuleId });
            // A missing id is expected to succeed with an empty string, not to fail.
            Assert.Equal(1, _MissingDescription.Result);
            Assert.Equal("", _MissingDescription.Result_value);
        }

        [Fact]
        public void EquipmentImagesAreUploadedAndDeletedByTheOwnerOnly()
        {
            var _Owner = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            long _Id = NewEquipment(_Owner.Token, "Pedal").EquipmentId;

            CommonServiceResponse<MediaViewModel> _First = Upload(_Owner.Token, _Id);
            CommonServiceResponse<MediaViewModel> _Second = Upload(_Owner.Token, _Id);
            // An upload by a non-owner is expected to give Result 0.
            CommonServiceResponse<MediaViewModel> _ByOther = Upload(_Other.Token, _Id);
            // DeleteEquipmentImage takes a list of media ids; here it holds only the first image.
            var _FirstId = new List<ModuleIdRequestModel> { new ModuleIdRequestModel { ModuleId = _First.Result_value.MediaId } };
            CommonServiceResponse<bool> _DeletedByOther = _Service.DeleteEquipmentImage(With(_Other.Token, _FirstId));
            CommonServiceResponse<bool> _Deleted = _Service.DeleteEquipmentImage(With(_Owner.Token, _FirstId));

            Assert.Equal(1, _First.Result);
            // The URL is expected to end in .png, the extension of the uploaded name.
            Assert.EndsWith(".png", _First.Result_value.MediaURL);
            Assert.Equal(0, _ByOther.Result);
            Assert.Equal(0, _DeletedByOther.Result);
            Assert.True(_Deleted.Result_value);
            // The owner's list carries the image list, and only the second upload must remain,
            // with its id and URL unchanged.
            MediaViewModel _Left = Mine(_Owner.Token).Single().EquipmentImageList.Single();
            Assert.Equal(_Second.Result_value.MediaId, _Left.MediaId);
            Assert.Equal(_Second.Result_value.MediaURL, _Left.MediaURL);
        }
    }
}
