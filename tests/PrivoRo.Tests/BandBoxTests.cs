/*
 * Drives the band box side of CMService against the seeded buildings and rooms: each test signs in
 * fresh users, books through Book and reads the outcome back through FilterRooms,
 * BuildingRoomList, MyBookingList or the invoice list. Start and end times are int seconds made by
 * Hour, so each user books in a window no other user reaches. Titles, rents, amenities, media and
 * guide URLs in the assertions are the seeded values, so the tests change with the seed. Failures
 * are checked by the code in Error_value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Booking;
using PrivoRo.Models.Common;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;

namespace PrivoRo.Tests
{
    /// <summary>
    /// Band box buildings and rooms (seeded: building 1 "Warehouse Rooms" holds rooms 1-4, room 5
    /// is in building 2), bookings, the waiting list and invoices. Every user books only hours
    /// derived from his own id, so no two users and no two runs share a slot.
    /// </summary>
    public class BandBoxTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>The start of hour Index (0-3) of the user's own hours in 2030.</summary>
        private static int Hour(long UserId, int Index)
        {
            // Each user owns 14400 seconds, four hours, and Index steps by one hour inside them.
            // For user 5, hour 1 starts at 1900000000 + 5 * 14400 + 3600 = 1900075600, and user
            // 6's hours start at 1900086400, just as user 5's last hour ends.
            return 1900000000 + (int)UserId * 14400 + Index * 3600;
        }

        private CommonServiceResponse<string> Book(string Token, int RoomId, int Start, int End, string Note = null, int BuildingId = 1)
        {
            // BuildingId defaults to 1; one test passes a room of another building with it to see
            // the mismatch refused.
            return _Service.AddBooking(With(Token, new BookingViewModel { BuildingId = BuildingId, RoomId = RoomId, StartDate = Start, EndDate = End, BookingNote = Note }));
        }

        private List<int> FreeRooms(string Token, int Start, int End, params int[] Types)
        {
            // Asks which rooms of building 1 of the given room types are free for the period and
            // keeps only their ids, in the order returned.
            var _Filter = new RoomFilterRequestViewModel { BuildingId = 1, StartDate = Start, EndDate = End, RoomType = Types.ToList() };
            return _Service.FilterRooms(With(Token, _Filter)).Result_value.Select(r => r.RoomId).ToList();
        }

        private CommonPagingResultContainer<List<MySpaceInvoiceViewModel>> Invoices(string Token, long LatestInvoiceId = 0, int InvoiceType = 0)
        {
            // LatestInvoiceId 0 starts from the newest invoice; a non-zero id returns the invoices
            // after it in the newest-first order, as the invoice test shows.
            var _Filter = new BandBoxInvoiceListRequestViewModel { InvoiceType = InvoiceType, LatestInvoiceId = LatestInvoiceId, BandBoxId = 1 };
            return _Service.GetBandBoxInvoiceList(With(Token, new CommonPagingFilterRequest<BandBoxInvoiceListRequestViewModel> { Filter = _Filter })).Result_value;
        }

        [Fact]
        public void BuildingDetailShowsWhatTheBuildingOffers()
        {
            var _User = Accounts.SignedIn(_Service);

            CommonServiceResponse<BuildingViewModel> _Detail = _Service.BuildingDetail(With(_User.Token, 1));
            BuildingViewModel _Building = _Detail.Result_value;

            Assert.Equal(1, _Detail.Result);
            Assert.Equal("Warehouse Rooms", _Building.Title);
            Assert.Equal("Los Angeles", _Building.City);
            Assert.Equal(34.0312m, _Building.Lat);
            // Room counts per type of 2, 1 and 1 add up to the four seeded rooms 1-4 of the
            // building.
            Assert.Equal(new[] { 2, 1, 1 }, _Building.RoomTypeList.Select(t => t.RoomCount));
            Assert.Contains(_Building.AmenitiesList, a => a.Title == "Lounge & kitchen");
            Assert.Equal(MediaType.VIDEO, _Building.MediaList[1].MediaType);
            Assert.Equal("http://bandbox.example/guides/rules.pdf", _Building.BuildingGuideList[1].GuideURL);
            Assert.Equal(2, _Building.BuildingInfoList.Count);
            Assert.Equal("Building manager", _Building.SupportTeamList[0].Designation);
            // An unknown building answers 101.
            Assert.Equal(101, _Service.BuildingDetail(With(_User.Token, 999999)).Error_value.ErrorCode);
        }

        [Fact]
        public void RoomListShowsRoomsWithTheirBookingsAndOwnNotesOnly()
        {
            var _Booker = Accounts.SignedIn(_Service);
            var _Other = Accounts.SignedIn(_Service);
            int _Start = Hour(_Booker.UserId, 0);
            // The note with an ampersand is read back unchanged below.
            Assert.Equal(1, Book(_Booker.Token, 4, _Start, _Start + 3600, "Songs & lyrics").Result);

            List<RoomViewModel> _Rooms = _Service.BuildingRoomList(With(_Booker.Token, 1)).Result_value;
            BookingViewModel _Seen = _Rooms.Single(r => r.RoomId == 4).BookingDetails.Single(b => b.StartDate == _Start);
            BookingViewModel _SeenByOther = _Service.BuildingRoomList(With(_Other.Token, 1)).Result_value
                .Single(r => r.RoomId == 4).BookingDetails.Single(b => b.StartDate == _Start);

            Assert.Equal(new[] { 1, 2, 3, 4 }, _Rooms.Select(r => r.RoomId));
            RoomViewModel _RoomA = _Rooms[0];
            Assert.Equal("Room A", _RoomA.RoomTitle);
            Assert.Equal(450f, _RoomA.MonthlyRent);
            Assert.Equal(new[] { "PA system", "Drum kit" }, _RoomA.Amenities.Select(a => a.Title));
            Assert.Equal("http://bandbox.example/media/room-a.jpg", _RoomA.MediaList.Single().MediaURL);
            Assert.Equal(_Start + 3600, _Seen.EndDate);
            Assert.Equal("Songs & lyrics", _Seen.BookingNote);
            // Others see the booking in the room list, but its note is null for them; only the
            // booker reads it.
            Assert.Null(_SeenByOther.BookingNote);
            // An unknown building gives an empty list with no error code.
            Assert.Empty(_Service.BuildingRoomList(With(_Booker.Token, 999999)).Result_value);
        }

        [Fact]
        public void BookedRoomLeavesTheFilterForItsPeriodAndCannotBeBookedTwice()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Rival = Accounts.SignedIn(_Service);
            int _Start = Hour(_User.UserId, 0);

            List<int> _Before = FreeRooms(_User.Token, _Start, _Start + 3600, 1);
            CommonServiceResponse<string> _Booked = Book(_User.Token, 2, _Start, _Start + 3600);
            CommonServiceResponse<string> _Overlap = Book(_Rival.Token, 2, _Start + 1800, _Start + 5400);

            // Before booking, rooms 1 and 2 are the free rooms of type 1.
            Assert.Equal(new[] { 1, 2 }, _Before);
            Assert.True(int.Parse(_Booked.Result_value) > 0);
            // A period inside the booked hour leaves only room 1; one that starts exactly as the
            // booking ends shows room 2 free again, so the end time is not part of the booking.
            Assert.Equal(new[] { 1 }, FreeRooms(_User.Token, _Start + 1800, _Start + 2000, 1));
            Assert.Equal(new[] { 1, 2, 3 }, FreeRooms(_User.Token, _Start + 3600, _Start + 7200, 1, 2));
            // The rival's half hour overlapping the booking is refused with 123, but the hour that
            // starts at its end is accepted.
            Assert.Equal(123, _Overlap.Error_value.ErrorCode);
            Assert.Equal(1, Book(_Rival.Token, 2, _Start + 3600, _Start + 5400).Result);
        }

        [Fact]
        public void BookingNeedsARoomOfTheBuildingAndAFuturePeriod()
        {
            var _User = Accounts.SignedIn(_Service);
            int _Start = Hour(_User.UserId, 0);

            // Room 5 belongs to building 2, so booking it under building 1 gets 103, as does a
            // room that does not exist.
            Assert.Equal(103, Book(_User.Token, 5, _Start, _Start + 3600).Error_value.ErrorCode);
            Assert.Equal(103, Book(_User.Token, 999999, _Start, _Start + 3600).Error_value.ErrorCode);
            // A zero-length period and one at 1500000000, long before the Hour range, are refused
            // with 102.
            Assert.Equal(102, Book(_User.Token, 1, _Start, _Start).Error_value.ErrorCode);
            Assert.Equal(102, Book(_User.Token, 1, 1500000000, 1500003600).Error_value.ErrorCode);
            // None of the refused bookings shows in the user's list.
            Assert.Empty(_Service.MyBookingList(With(_User.Token, 0)).Result_value);
        }

        [Fact]
        public void MyBookingListShowsTheUsersBookingsByBuilding()
        {
            var _User = Accounts.SignedIn(_Service);
            int _Start = Hour(_User.UserId, 0);
            // Result_value of a booking is its id as a string, parsed below to compare with the
            // int BookingId.
            string _BookingId = Book(_User.Token, 3, _Start, _Start + 3600).Result_value;

            List<MyRoomViewModel> _Mine = _Service.MyBookingList(With(_User.Token, 1)).Result_value;

            MyRoomViewModel _Room = _Mine.Single();
            Assert.Equal(int.Parse(_BookingId), _Room.BookingId);
            Assert.Equal("Studio One", _Room.RoomTitle);
            Assert.Equal("Warehouse Rooms", _Room.BuildingTitle);
            Assert.Equal(_Start, _Room.BookedStartDate);
            Assert.Equal(_Start + 3600, _Room.BookedEndDate);
            Assert.Equal(1, _Room.BookingStatus);
            // The list is filtered by building: building 2 has none of this user's bookings.
            Assert.Empty(_Service.MyBookingList(With(_User.Token, 2)).Result_value);
        }

        [Fact]
        public void EveryBookingRaisesAnInvoiceListedNewestFirst()
        {
            var _User = Accounts.SignedIn(_Service);
            int _Start = Hour(_User.UserId, 0);
            Book(_User.Token, 1, _Start, _Start + 3600, "First");
            Book(_User.Token, 2, _Start + 3600, _Start + 7200);

            CommonPagingResultContainer<List<MySpaceInvoiceViewModel>> _All = Invoices(_User.Token);
            // Newest first, so index 1 is the first booking, Room A with the note.
            MySpaceInvoiceViewModel _Older = _All.SearchResult[1];

            Assert.Equal(2, _All.TotalRecords);
            Assert.Equal(new[] { "Room B - Warehouse Rooms", "Room A - Warehouse Rooms" }, _All.SearchResult.Select(i => i.Title));
            Assert.Equal(450f, _Older.GrossAmount);
            Assert.Equal(36f, _Older.Tax);
            // Net is gross plus tax: 450 + 36 = 486.
            Assert.Equal(486f, _Older.NetAmount);
            Assert.Equal("USD", _Older.Currency);
            Assert.Equal("First", _Older.Notes);
            Assert.Equal(_Start, _Older.StartDate);
            Assert.Equal("Room A - monthly rent", _Older.InvoiceItemList.Single().Description);
            // Passing the newest invoice's id returns only what follows it, the older one.
            Assert.Equal(new[] { _Older.InvoiceId }, Invoices(_User.Token, _All.SearchResult[0].InvoiceId).SearchResult.Select(i => i.InvoiceId));
            // InvoiceType 2 matches none of the booking invoices.
            Assert.Empty(Invoices(_User.Token, 0, 2).SearchResult);
        }

        [Fact]
        public void JoiningAWaitingListMarksTheRoomAndMailsTheUser()
        {
            var _User = Accounts.SignedIn(_Service);
            var _Request = new JoinBandBoxWaitingListRequestViewModel { RoomId = 3, Description = "Any weekday" };

            CommonServiceResponse<int> _Joined = _Service.JoinWaitingList(With(_User.Token, _Request));

            Assert.True(_Joined.Result_value > 0);
            // Only room 3 of rooms 1-4 is flagged as joined for this user.
            Assert.Equal(new[] { 0, 0, 1, 0 }, _Service.BuildingRoomList(With(_User.Token, 1)).Result_value.Select(r => r.JoinWaitingList));
            // The mail folder Accounts reads codes from also holds a mail naming the user and the
            // room with its building.
            Assert.Contains(new DirectoryInfo("/tmp/privoro-mail").GetFiles("*.eml").Select(f => File.ReadAllText(f.FullName)),
                m => m.Contains(_User.UserName) && m.Contains("Studio One - Warehouse Rooms"));
            // Joining the same room's list again gets 102, and an unknown room gets 103.
            Assert.Equal(102, _Service.JoinWaitingList(With(_User.Token, _Request)).Error_value.ErrorCode);
            _Request.RoomId = 999999;
            Assert.Equal(103, _Service.JoinWaitingList(With(_User.Token, _Request)).Error_value.ErrorCode);
        }
    }
}
