/*
 * Gives the data-access classes typed entry points to stored procedures for spaces, buildings and
 * their rooms, room bookings, band box waiting lists and invoices. As with the record, media and
 * calendar wrappers of this class, each method wraps its nullable inputs in named ObjectParameter
 * objects, appends the output parameters the caller created, and calls ExecuteFunction on the
 * ObjectContext reached through IObjectContextAdapter. Query wrappers return an ObjectResult of
 * typed rows. Command wrappers return ExecuteFunction's int and report ids and errors through
 * their outputs.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// Wrappers of the space, building (band box) and booking procedures.
    /// </summary>
    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Returns the space SpaceId as seen by UserId, including its deleted and published flags.
        /// </summary>
        public virtual ObjectResult<USP_GetLastVisitSpaceDetail_Result> USP_GetLastVisitSpaceDetail(Nullable<long> userId, Nullable<long> spaceId)
        {
            // A null userId is not dropped. The parameter is still added with its type, so the
            // call keeps every parameter the function import lists and the procedure sees a
            // database null.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var spaceIdParameter = spaceId.HasValue ?
                new ObjectParameter("SpaceId", spaceId) :
                new ObjectParameter("SpaceId", typeof(long));

            // There are no output parameters here, so the rows can be read at any time. An
            // ObjectResult can still be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetLastVisitSpaceDetail_Result>("USP_GetLastVisitSpaceDetail", userIdParameter, spaceIdParameter);
        }

        /// <summary>
        /// Pages through spaces ordered by distance from Latitude/Longitude; PageSize and TotalRecords
        /// are filled after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetFindSpaceList_Result> USP_GetFindSpaceList(Nullable<long> userId, Nullable<decimal> latitude, Nullable<decimal> longitude, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var latitudeParameter = latitude.HasValue ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(decimal));

            // Each coordinate is checked on its own, so one can be sent as a value while the other
            // is a database null. Both are decimal, as in USP_GetFindProducerList.
            var longitudeParameter = longitude.HasValue ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(decimal));

            // PageIndex is the only paging input. The procedure sets the page size, which the
            // caller reads from pageSize once the rows are enumerated.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetFindSpaceList_Result>("USP_GetFindSpaceList", userIdParameter, latitudeParameter, longitudeParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Pages through UserId's spaces that beats can be redeemed on; PageSize and TotalRecords are
        /// filled after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetSpaceListForRedeemBeat_Result> USP_GetSpaceListForRedeemBeat(Nullable<long> userId, Nullable<int> pageIndex, ObjectParameter pageSize, ObjectParameter totalRecords)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The same paging pattern as USP_GetFindSpaceList, but without coordinates. Only
            // UserId and PageIndex are inputs.
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("PageIndex", pageIndex) :
                new ObjectParameter("PageIndex", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetSpaceListForRedeemBeat_Result>("USP_GetSpaceListForRedeemBeat", userIdParameter, pageIndexParameter, pageSize, totalRecords);
        }

        /// <summary>
        /// Creates a space owned by UserId; the new id comes back through spaceId, failures through
        /// errorCode and errorText.
        /// </summary>
        public virtual int USP_CreateSpace(Nullable<long> userId, string title, string description, string spaceArea, string capacity, Nullable<bool> wifi, Nullable<bool> parking, string timingFrom, string timingTo, Nullable<long> emailAddressId, Nullable<long> phoneNumberId, Nullable<long> locationId, Nullable<System.DateTime> availableDate, string rentDetailXML, string iPAddress, ObjectParameter spaceId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var titleParameter = title != null ?
                new ObjectParameter("Title", title) :
                new ObjectParameter("Title", typeof(string));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            var spaceAreaParameter = spaceArea != null ?
                new ObjectParameter("SpaceArea", spaceArea) :
                new ObjectParameter("SpaceArea", typeof(string));

            // SpaceArea and Capacity are strings, not numbers, and they are forwarded without
            // parsing. An empty string is sent as a value, not as a database null.
            var capacityParameter = capacity != null ?
                new ObjectParameter("Capacity", capacity) :
                new ObjectParameter("Capacity", typeof(string));

            // A null wifi or parking flag is sent as a database null, not as false. The procedure
            // decides how to treat it.
            var wifiParameter = wifi.HasValue ?
                new ObjectParameter("Wifi", wifi) :
                new ObjectParameter("Wifi", typeof(bool));

            var parkingParameter = parking.HasValue ?
                new ObjectParameter("Parking", parking) :
                new ObjectParameter("Parking", typeof(bool));

            // TimingFrom and TimingTo are free strings. No format is checked, and nothing here
            // checks that TimingFrom comes before TimingTo.
            var timingFromParameter = timingFrom != null ?
                new ObjectParameter("TimingFrom", timingFrom) :
                new ObjectParameter("TimingFrom", typeof(string));

            var timingToParameter = timingTo != null ?
                new ObjectParameter("TimingTo", timingTo) :
                new ObjectParameter("TimingTo", typeof(string));

            // EmailAddressId, PhoneNumberId and LocationId are passed as given. Nothing in this
            // method checks that the ids exist or belong to UserId.
            var emailAddressIdParameter = emailAddressId.HasValue ?
                new ObjectParameter("EmailAddressId", emailAddressId) :
                new ObjectParameter("EmailAddressId", typeof(long));

            var phoneNumberIdParameter = phoneNumberId.HasValue ?
                new ObjectParameter("PhoneNumberId", phoneNumberId) :
                new ObjectParameter("PhoneNumberId", typeof(long));

            var locationIdParameter = locationId.HasValue ?
                new ObjectParameter("LocationId", locationId) :
                new ObjectParameter("LocationId", typeof(long));

            // AvailableDate is the only DateTime input among these wrappers. The room and booking
            // dates below, and TodayDate in the event list, travel as int.
            var availableDateParameter = availableDate.HasValue ?
                new ObjectParameter("AvailableDate", availableDate) :
                new ObjectParameter("AvailableDate", typeof(System.DateTime));

            // RentDetailXML is forwarded unparsed, so malformed or empty XML reaches the procedure
            // unchanged.
            var rentDetailXMLParameter = rentDetailXML != null ?
                new ObjectParameter("RentDetailXML", rentDetailXML) :
                new ObjectParameter("RentDetailXML", typeof(string));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // The int returned is the provider's reported row count, not the new space id. The id
            // must be read from spaceId.Value after the call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateSpace", userIdParameter, titleParameter, descriptionParameter, spaceAreaParameter, capacityParameter, wifiParameter, parkingParameter, timingFromParameter, timingToParameter, emailAddressIdParameter, phoneNumberIdParameter, locationIdParameter, availableDateParameter, rentDetailXMLParameter, iPAddressParameter, spaceId, errorCode, errorText);
        }

        /// <summary>
        /// Deletes space SpaceId of UserId; a positive result means it was deleted.
        /// </summary>
        public virtual int USP_DeleteSpaceDetail(Nullable<long> spaceId, Nullable<long> userId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // SpaceId comes before UserId here, the reverse of every other wrapper in this class.
            // Both are long, so swapping the arguments at a call site compiles and sends each id
            // to the other parameter.
            var spaceIdParameter = spaceId.HasValue ?
                new ObjectParameter("SpaceId", spaceId) :
                new ObjectParameter("SpaceId", typeof(long));

            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteSpaceDetail", spaceIdParameter, userIdParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Lists every room of building BuildingId as seen by UserId.
        /// </summary>
        public virtual ObjectResult<USP_GetBuildingRoomList_Result> USP_GetBuildingRoomList(Nullable<long> userId, Nullable<int> buildingId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // BuildingId is an int while UserId is a long. The null branch uses typeof(int) so
            // that the declared type still matches the function import.
            var buildingIdParameter = buildingId.HasValue ?
                new ObjectParameter("BuildingId", buildingId) :
                new ObjectParameter("BuildingId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBuildingRoomList_Result>("USP_GetBuildingRoomList", userIdParameter, buildingIdParameter);
        }

        /// <summary>
        /// Returns one building with its nested lists as XML columns.
        /// </summary>
        public virtual ObjectResult<USP_GetBuildingDetail_Result> USP_GetBuildingDetail(Nullable<int> buildingId)
        {
            // BuildingId is the only input, so nothing about the caller reaches the procedure. The
            // rows cannot vary by user.
            var buildingIdParameter = buildingId.HasValue ?
                new ObjectParameter("BuildingId", buildingId) :
                new ObjectParameter("BuildingId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetBuildingDetail_Result>("USP_GetBuildingDetail", buildingIdParameter);
        }

        /// <summary>
        /// Lists the rooms of BuildingId free between StartDate and EndDate whose type is in the
        /// comma-separated RoomTypes.
        /// </summary>
        public virtual ObjectResult<USP_GetRooms_Filter_Result> USP_GetRooms_Filter(Nullable<long> userId, Nullable<int> buildingId, Nullable<int> startDate, Nullable<int> endDate, string roomTypes)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var buildingIdParameter = buildingId.HasValue ?
                new ObjectParameter("BuildingId", buildingId) :
                new ObjectParameter("BuildingId", typeof(int));

            // StartDate and EndDate are ints, not DateTime, so caller and procedure must share one
            // encoding. Nothing here checks that StartDate is not after EndDate.
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(int));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(int));

            // The caller builds the comma-separated list. An empty string is sent as a value,
            // while null becomes a database null, so the two can select differently.
            var roomTypesParameter = roomTypes != null ?
                new ObjectParameter("RoomTypes", roomTypes) :
                new ObjectParameter("RoomTypes", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetRooms_Filter_Result>("USP_GetRooms_Filter", userIdParameter, buildingIdParameter, startDateParameter, endDateParameter, roomTypesParameter);
        }

        /// <summary>
        /// Books room RoomId of BuildingId for UserId; the booking id comes back through result.
        /// </summary>
        public virtual int USP_BookRoom(Nullable<long> userId, Nullable<int> buildingId, Nullable<int> roomId, Nullable<int> startDate, Nullable<int> endDate, Nullable<bool> isConfirmed, string bookingNote, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var buildingIdParameter = buildingId.HasValue ?
                new ObjectParameter("BuildingId", buildingId) :
                new ObjectParameter("BuildingId", typeof(int));

            var roomIdParameter = roomId.HasValue ?
                new ObjectParameter("RoomId", roomId) :
                new ObjectParameter("RoomId", typeof(int));

            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(int));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(int));

            // A null isConfirmed is sent as a database null, not as false.
            var isConfirmedParameter = isConfirmed.HasValue ?
                new ObjectParameter("IsConfirmed", isConfirmed) :
                new ObjectParameter("IsConfirmed", typeof(bool));

            var bookingNoteParameter = bookingNote != null ?
                new ObjectParameter("BookingNote", bookingNote) :
                new ObjectParameter("BookingNote", typeof(string));

            // result, errorCode and errorText come back through the caller's ObjectParameter
            // objects. The int returned is the provider's row count, not the booking id.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_BookRoom", userIdParameter, buildingIdParameter, roomIdParameter, startDateParameter, endDateParameter, isConfirmedParameter, bookingNoteParameter, result, errorCode, errorText);
        }

        /// <summary>
        /// Puts UserId on the waiting list of a room; the waiting list id comes back through result,
        /// the user's email and name and the band box title through the last three outputs.
        /// </summary>
        public virtual int USP_Create_BandBoxWaitingList(Nullable<long> userId, Nullable<int> bandBoxId, Nullable<int> roomId, string description, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText, ObjectParameter userEmail, ObjectParameter userFullName, ObjectParameter bandBoxTitle)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // BandBoxId and RoomId are ints, matching BuildingId and RoomId in USP_BookRoom.
            var bandBoxIdParameter = bandBoxId.HasValue ?
                new ObjectParameter("BandBoxId", bandBoxId) :
                new ObjectParameter("BandBoxId", typeof(int));

            var roomIdParameter = roomId.HasValue ?
                new ObjectParameter("RoomId", roomId) :
                new ObjectParameter("RoomId", typeof(int));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            // The caller must create and pass all six outputs (result, errorCode, errorText,
            // userEmail, userFullName and bandBoxTitle), even if it reads only some of them.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_Create_BandBoxWaitingList", userIdParameter, bandBoxIdParameter, roomIdParameter, descriptionParameter, result, errorCode, errorText, userEmail, userFullName, bandBoxTitle);
        }

        /// <summary>
        /// Lists the rooms UserId has booked in building BuildingId.
        /// </summary>
        public virtual ObjectResult<USP_GetMySpaceList_Result> USP_GetMySpaceList(Nullable<long> userId, Nullable<int> buildingId)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            // The same UserId and BuildingId pair as USP_GetBuildingRoomList. There are no
            // outputs, so the rows can be read at any time.
            var buildingIdParameter = buildingId.HasValue ?
                new ObjectParameter("BuildingId", buildingId) :
                new ObjectParameter("BuildingId", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetMySpaceList_Result>("USP_GetMySpaceList", userIdParameter, buildingIdParameter);
        }

        /// <summary>
        /// Lists UserId's band box invoices of InvoiceType after LatestInvoiceId; LatestCount is filled
        /// after the rows are read.
        /// </summary>
        public virtual ObjectResult<USP_GetUserBandBoxInvoiceList_Result> USP_GetUserBandBoxInvoiceList(Nullable<long> userId, Nullable<int> invoiceType, Nullable<long> latestInvoiceId, Nullable<int> bandBoxId, ObjectParameter latestCount)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var invoiceTypeParameter = invoiceType.HasValue ?
                new ObjectParameter("InvoiceType", invoiceType) :
                new ObjectParameter("InvoiceType", typeof(int));

            // A null LatestInvoiceId is sent as a database null. Where the list then starts is
            // decided by the procedure.
            var latestInvoiceIdParameter = latestInvoiceId.HasValue ?
                new ObjectParameter("LatestInvoiceId", latestInvoiceId) :
                new ObjectParameter("LatestInvoiceId", typeof(long));

            var bandBoxIdParameter = bandBoxId.HasValue ?
                new ObjectParameter("BandBoxId", bandBoxId) :
                new ObjectParameter("BandBoxId", typeof(int));

            // latestCount is the only output, and it holds no value until the returned rows have
            // been enumerated to the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetUserBandBoxInvoiceList_Result>("USP_GetUserBandBoxInvoiceList", userIdParameter, invoiceTypeParameter, latestInvoiceIdParameter, bandBoxIdParameter, latestCount);
        }
    }
}
