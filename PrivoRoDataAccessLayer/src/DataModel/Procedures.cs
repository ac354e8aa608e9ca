/*
 * Declares flat, mutable row shapes with no behaviour: each class holds only public get/set
 * auto-properties over primitives, strings, Nullable<T> value types and DateTime or
 * DateTimeOffset. No class inherits from, references or calls another, so the classes share no
 * state and need no call order. Data goes in by setting properties and comes out by reading them.
 * Several shapes repeat one another field for field, so a change to one does not reach its twins.
 * Each property sets its own nullability: a Nullable<T> property can hold null, while a plain int,
 * long, bool or double reads 0 or false when never set.
 */
using System;

namespace PrivoRo.DataAccessLayer.DataModel
{
   /// <summary>
   /// Teacher profile row. The two contact members are only long ids, not the address or number
   /// text, so this row alone gives nothing to show for contact. Either id may be null.
   /// </summary>
   public class USP_GetTeacherProfile_Result
    {
        public long TeacherProfileId { get; set; }
        public string TeacherName { get; set; }
        public string Description { get; set; }
        public Nullable<int> TeachingSince { get; set; }
        public Nullable<int> ExpertiseTypeId { get; set; }
        public string ProfilePicURL { get; set; }
        public Nullable<long> ContactEmailId { get; set; }
        public Nullable<long> ContactPhoneId { get; set; }
        /// <summary>
        /// Three states: true, false or null. `row.OpenForPrivateLesson == true` treats null as not
        /// open, and GetValueOrDefault() turns null into false, so choose one on purpose when null
        /// must be told apart.
        /// </summary>
        public Nullable<bool> OpenForPrivateLesson { get; set; }
        /// <summary>
        /// Skills is one string, so any list it carries has to be split by whoever reads it. No
        /// separator or format is fixed anywhere in this class.
        /// </summary>
        public string Skills { get; set; }
        public string ProfilePicURL_T { get; set; }
    }

   /// <summary>
   /// Every member is a plain value type or a string. An unset row therefore reads Id 0, ProducerId
   /// 0, UserId 0, LinkedToProfile false and CreatedDate 0, and none of these can mark a missing
   /// value the way null can.
   /// </summary>
   public class USP_GetTestimonialDetailForNotification_Result
    {
        public long Id { get; set; }
        public long ProducerId { get; set; }
        public string Description { get; set; }
        public long UserId { get; set; }
        public bool LinkedToProfile { get; set; }
        public int CreatedDate { get; set; }
        public string TestimonialBy { get; set; }
    }

   /// <summary>
   /// Has the same ten properties, with the same names, types and order, as
   /// USP_GetTopicCommentList_Result and USP_GetTopicLatestCommentList_Result. A column added to
   /// one has to be added to the others by hand to keep them matching.
   /// </summary>
   public class USP_GetTopicCommentListForNotification_Result
    {
        public long CommentId { get; set; }
        public string CommentText { get; set; }
        public int CommentType { get; set; }
        /// <summary>
        /// The three media strings are independent properties. Nothing here keeps them in step, so
        /// one can be null while another is set.
        /// </summary>
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
    }

   public class USP_GetTopicCommentList_Result
    {
        public long CommentId { get; set; }
        public string CommentText { get; set; }
        /// <summary>
        /// CommentType is a bare int with no enum behind it, so any value fits. Its meaning comes
        /// only from the code that reads it.
        /// </summary>
        public int CommentType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
    }

   /// <summary>
   /// The comment row shape; code that treats these rows as
   /// USP_GetTopicCommentList_Result rows has to copy field by field, since the types are
   /// unrelated.
   /// </summary>
   public class USP_GetTopicLatestCommentList_Result
    {
        public long CommentId { get; set; }
        public string CommentText { get; set; }
        public int CommentType { get; set; }
        public string MediaURL { get; set; }
        public string MediaURL_T { get; set; }
        public string MediaURL_S { get; set; }
        public int CreatedDate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string ProfilePicURL { get; set; }
    }

   public class USP_GetTopicListForRedeemBeat_Result
    {
        /// <summary>
        /// TopicId is long?, so code keyed on it must check HasValue first. Reading .Value on a
        /// null TopicId throws InvalidOperationException.
        /// </summary>
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        /// <summary>
        /// ViewCount and CommentCount are plain int and so always carry a number, 0 when unset.
        /// Publish, CreatedDate and UserId beside them can be null.
        /// </summary>
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
    }

   public class USP_GetUserAllAudioFromAllModules_Result
    {
        public long TrackId { get; set; }
        public string SoundCloudTrackId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// ModuleId is long here but long? in the video row below. Merging both into one list needs
        /// a widening such as `(long?)audio.ModuleId` in one direction and a HasValue check in the
        /// other.
        /// </summary>
        public long ModuleId { get; set; }
        public Nullable<short> ModuleType { get; set; }
        public int AddedDate { get; set; }
        /// <summary>
        /// CreatedBy is a plain long, so an unset row reads 0 and cannot show a missing creator as
        /// null.
        /// </summary>
        public long CreatedBy { get; set; }
    }

   public class USP_GetUserAllVideoFromAllModules_Result
    {
        public long VideoId { get; set; }
        public string YouTubeVideoId { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Nullable here and plain long in the audio row above, so the same field cannot be read
        /// the same way from both without a check.
        /// </summary>
        public Nullable<long> ModuleId { get; set; }
        public Nullable<short> ModuleType { get; set; }
        public int AddedDate { get; set; }
        public long CreatedBy { get; set; }
    }

   public class USP_GetUserAndBookingDetails_Result
    {
        /// <summary>
        /// BookingId is int while UserId is long?. Code that stores booking ids beside the long ids
        /// used elsewhere needs a widening, and going back from long to int needs an explicit cast.
        /// </summary>
        public int BookingId { get; set; }
        public Nullable<long> UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string UserCustomerProfileId { get; set; }
        /// <summary>
        /// UserPaymentProfileList and FirstPaymentDetail are single strings. Any structure inside
        /// them has to be parsed by the reader, and this class fixes no format.
        /// </summary>
        public string UserPaymentProfileList { get; set; }
        /// <summary>
        /// StartDate and EndDate are plain long, not DateTime, and cannot be null. An unset row
        /// reads 0 for both, so 0 cannot be told apart from a real stored value.
        /// </summary>
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public string RoomTitle { get; set; }
        public string BuildingTitle { get; set; }
        public string FirstPaymentDetail { get; set; }
    }

   public class USP_GetUserArticleList_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        /// <summary>
        /// AvgRating is float?, so null (no value at all) is distinct from 0. UserRating is a
        /// string, not a number, so it cannot be averaged or compared without parsing first.
        /// </summary>
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }

   public class USP_GetUserBandBoxInvoiceList_Result
    {
        public long Id { get; set; }
        /// <summary>
        /// InvoiceDate, the period bounds and CollectedDate are long, but InvoiceDueDate is int.
        /// Comparing them widens the int implicitly. Writing a long back into InvoiceDueDate needs
        /// an explicit cast, and in an unchecked context that cast wraps any value past
        /// int.MaxValue without error.
        /// </summary>
        public long InvoiceDate { get; set; }
        public string BuildingTitle { get; set; }
        public string RoomTitle { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// GrossAmount is always present, but Tax and NetAmount can be null. C# lifted arithmetic
        /// gives null when either operand is null: GrossAmount 100 plus Tax null is null, not 100.
        /// Use GetValueOrDefault() where a missing tax should count as 0.
        /// </summary>
        public double GrossAmount { get; set; }
        public Nullable<double> Tax { get; set; }
        public Nullable<double> NetAmount { get; set; }
        public int InvoiceDueDate { get; set; }
        public long InvoicePeriodStart { get; set; }
        public long InvoicePeriodEnd { get; set; }
        /// <summary>
        /// Status is a plain int with no enum, so the compiler accepts any value. Unset, it reads
        /// 0.
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// InvoiceItemList holds all items in one string. Per-item access means parsing it, and
        /// nothing here defines the layout.
        /// </summary>
        public string InvoiceItemList { get; set; }
        public long CollectedDate { get; set; }
        /// <summary>
        /// CollectedAmount and CollectedDate cannot be null, so a row with nothing collected still
        /// reads 0 for both rather than empty.
        /// </summary>
        public double CollectedAmount { get; set; }
        /// <summary>
        /// Currency is a string here, while the equipment and lesson rows carry a nullable int
        /// CurrencyId. The two cannot be compared without a mapping from one form to the other.
        /// </summary>
        public string Currency { get; set; }
    }

   public class USP_GetUserBandGalleryImageList_Result
    {
        public long MediaId { get; set; }
        public Nullable<short> MediaType { get; set; }
        public string OriginalMediaURL { get; set; }
        public string ThumbnailMediaURL { get; set; }
        public string SmallMediaURL { get; set; }
        /// <summary>
        /// Status here is bool? rather than the int used by the invoice row, so null, true and
        /// false are its only states.
        /// </summary>
        public Nullable<bool> Status { get; set; }
        public Nullable<int> CreatedDate { get; set; }
    }

   /// <summary>
   /// The widest band row. CategoryId is a plain int while SubCategoryId is int?, so a band can
   /// lack a sub-category but never reads a null category; an unset category reads 0.
   /// </summary>
   public class USP_GetUserBandList_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public Nullable<bool> Publish { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string BandDescription { get; set; }
        public string BandMember { get; set; }
        /// <summary>
        /// BandMember, SoundCloudTrackList and YouTubeVideoList are each one string. Any list
        /// inside them has to be split by the reader.
        /// </summary>
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
        public long BandOwnerId { get; set; }
        public string BandOwnerName { get; set; }
        /// <summary>
        /// FavouriteBandid is a plain long, so it cannot be null and reads 0 when unset.
        /// </summary>
        public long FavouriteBandid { get; set; }
        public Nullable<int> BandLoveCount { get; set; }
        public Nullable<int> ImagesCount { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRatingDetail { get; set; }
    }

   /// <summary>
   /// Its twelve properties are exactly the first twelve of USP_GetUserBandList_Result, in the same
   /// order and with the same types, but the two classes are unrelated. Filling one from the other
   /// means copying each member.
   /// </summary>
   public class USP_GetUserBandMemberList_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public Nullable<bool> Publish { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string BandDescription { get; set; }
    }

   public class USP_GetUserBasicDetails_Result
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// PasswordLastChanged is DateTime, while CreatedDate and ModifiedDate are DateTimeOffset.
        /// Comparing the two kinds needs a conversion first, and the implicit
        /// DateTime-to-DateTimeOffset conversion reads an Unspecified Kind as local time.
        /// </summary>
        public Nullable<System.DateTime> PasswordLastChanged { get; set; }
        /// <summary>
        /// IsDeleted and IsAccountVerified are bool?. A check like `IsDeleted == true` counts null
        /// as not deleted, while `IsDeleted != false` counts null as deleted.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTimeOffset> CreatedDate { get; set; }
        public Nullable<System.DateTimeOffset> ModifiedDate { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public Nullable<bool> IsAccountVerified { get; set; }
    }

   /// <summary>
   /// Has exactly the same eighteen properties as USP_GetUserDetailForExchangeBeat_Result, with the
   /// same types and order. Because the classes are unrelated, a method taking one will not accept
   /// the other.
   /// </summary>
   public class USP_GetUserDetailForExchangeBeatByUserCode_Result
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        /// <summary>
        /// Gender is short?; nothing here gives its values a meaning.
        /// </summary>
        public Nullable<short> Gender { get; set; }
        public string PreferedLanguage { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public Nullable<System.DateTime> ProfilePicLastChanged { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so a NULL from the procedure makes reading the row fail.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        /// <summary>
        /// ModifiedDate is also a plain DateTime with no null state. Left unset, it reads
        /// DateTime.MinValue, as does CreatedDate.
        /// </summary>
        public System.DateTime ModifiedDate { get; set; }
        public string UserAddress { get; set; }
        /// <summary>
        /// EmailIds and PhoneNumbers each hold many values in one string and must be split by the
        /// reader.
        /// </summary>
        public string EmailIds { get; set; }
        public string PhoneNumbers { get; set; }
        /// <summary>
        /// UserCode is long? even in the row whose name ties it to user codes, so readers must
        /// check HasValue before use.
        /// </summary>
        public Nullable<long> UserCode { get; set; }
    }

   public class USP_GetUserDetailForExchangeBeat_Result
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        public Nullable<short> Gender { get; set; }
        public string PreferedLanguage { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public Nullable<System.DateTime> ProfilePicLastChanged { get; set; }
        /// <summary>
        /// CreatedDate and ModifiedDate are non-nullable DateTime here too, matching the twin
        /// above.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public string UserAddress { get; set; }
        public string EmailIds { get; set; }
        public string PhoneNumbers { get; set; }
        public Nullable<long> UserCode { get; set; }
    }

   public class USP_GetUserEquipmentList_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Price, ShippingCharge and Tax are plain double and always present, but CurrencyId is
        /// int?, so a row can carry amounts with no currency id.
        /// </summary>
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// CreatedDate is int? and ModifiedDate is int here. The favourite equipment row swaps
        /// these (CreatedDate int, ModifiedDate int?), so copying between the two needs a HasValue
        /// check on a different member in each direction.
        /// </summary>
        public Nullable<int> CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public long UserId { get; set; }
        public Nullable<bool> Publish { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        /// <summary>
        /// Latitude and Logitude are decimal?, so one can be null while the other is set; code that
        /// plots a point should check both.
        /// </summary>
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public Nullable<int> CityId { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public string UserRating { get; set; }
        /// <summary>
        /// FavouriteId is a plain long and reads 0 when unset.
        /// </summary>
        public long FavouriteId { get; set; }
        public Nullable<float> AvgRating { get; set; }
    }

   public class USP_GetUserEventList_Result
    {
        public long EventUserId { get; set; }
        public long EventId { get; set; }
        /// <summary>
        /// EventDate is a plain int, while StartDate, EndDate, StartTime and EndTime are int?. Only
        /// EventDate is sure to carry a value.
        /// </summary>
        public int EventDate { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// Accepted is bool but Declined is bool?, so a row can read Accepted false with Declined
        /// null. `Declined == true` treats that row as not declined.
        /// </summary>
        public bool Accepted { get; set; }
        public Nullable<bool> Declined { get; set; }
        public string DeclinedMessage { get; set; }
        public string Title { get; set; }
        public Nullable<int> StartDate { get; set; }
        public Nullable<int> EndDate { get; set; }
        public Nullable<int> StartTime { get; set; }
        public Nullable<int> EndTime { get; set; }
        /// <summary>
        /// Module and ModuleId are separate nullable members, and nothing requires both to be set
        /// together.
        /// </summary>
        public Nullable<int> Module { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<long> OwnerId { get; set; }
        public Nullable<bool> IsCancelled { get; set; }
        public string CancelledMessage { get; set; }
        /// <summary>
        /// OtherUsersInEvent is one string, so the other users must be parsed out of it.
        /// </summary>
        public string OtherUsersInEvent { get; set; }
        public string OwnerName { get; set; }
    }

   /// <summary>
   /// Matches USP_GetUserArticleList_Result except that Publish is absent and FavoriteArticleId
   /// (long?) is added, so code written for one does not fit the other.
   /// </summary>
   public class USP_GetUserFavouriteArticlesList_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public Nullable<long> FavoriteArticleId { get; set; }
        public string PostedBy { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }

   public class USP_GetUserFavouriteBandsThumnailViewList_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string BandTitle { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public long UserId { get; set; }
        public long FavoriteBandId { get; set; }
        public string CategoryName { get; set; }
        public string BandOwnerName { get; set; }
        public Nullable<float> AvgRating { get; set; }
        /// <summary>
        /// SubCategoryId is a plain int here but int? in USP_GetUserBandList_Result. Copying from
        /// that row needs a default, for example GetValueOrDefault(), which turns null into 0.
        /// </summary>
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }

   public class USP_GetUserFavouriteEquipmentList_Result
    {
        public long EquipmentId { get; set; }
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string Title { get; set; }
        public double Price { get; set; }
        public double ShippingCharge { get; set; }
        public double Tax { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ModifiedDate is int? and CreatedDate further down is int, the reverse of
        /// USP_GetUserEquipmentList_Result.
        /// </summary>
        public Nullable<int> ModifiedDate { get; set; }
        public long UserId { get; set; }
        public Nullable<bool> Publish { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public int CreatedDate { get; set; }
        /// <summary>
        /// UserName appears here but not in the plain equipment row, so that row cannot supply it
        /// when converting.
        /// </summary>
        public string UserName { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string CategoryName { get; set; }
        public string SubCategoryName { get; set; }
        public string UserRating { get; set; }
        public long FavouriteId { get; set; }
    }

   public class USP_GetUserFavouriteSpaceList_Result
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Space_Area { get; set; }
        public string Capacity { get; set; }
        public Nullable<bool> Wifi { get; set; }
        public Nullable<bool> Parking { get; set; }
        /// <summary>
        /// TimingFrom and TimingTo are strings while AvailableFrom is DateTime?, so times and dates
        /// here use different types and need parsing before they can be compared.
        /// </summary>
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        public Nullable<System.DateTime> AvailableFrom { get; set; }
        /// <summary>
        /// Publish is a plain bool here, unlike the bool? Publish in most other rows, so it reads
        /// false when unset.
        /// </summary>
        public bool Publish { get; set; }
        /// <summary>
        /// Non-nullable long, unlike the int dates in most other rows here.
        /// </summary>
        public long CreatedDate { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public string PhoneNo { get; set; }
        public string RentDetail { get; set; }
        public string Media { get; set; }
        public long FavoriteId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// SpaceOwnerName and OwnerName are separate strings, and nothing keeps them equal.
        /// </summary>
        public string SpaceOwnerName { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
        public string OwnerName { get; set; }
        /// <summary>
        /// MeetingScheduled is a string, not a bool or date, so any flag or time it carries must be
        /// parsed.
        /// </summary>
        public string MeetingScheduled { get; set; }
    }

   /// <summary>
   /// Shares the lesson members and the non-nullable LD audit members with
   /// USP_GetUserLessonList_Result. In place of the series detail, it carries SeriesList,
   /// SoundCloudTrackList and YouTubeVideoList as single strings.
   /// </summary>
   public class USP_GetUserLessonListWithMedia_Result
    {
        public long LessonId { get; set; }
        public int CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string LessonName { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        public string Description { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public long UserId { get; set; }
        public bool IsPrivateLesson { get; set; }
        public bool LDPublish { get; set; }
        public int LDCreatedDate { get; set; }
        public long LDCreatedBy { get; set; }
        public int LDModifiedDate { get; set; }
        public long LDModifiedBy { get; set; }
        public string SeriesList { get; set; }
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
    }

   public class USP_GetUserLessonList_Result
    {
        public long LessonId { get; set; }
        /// <summary>
        /// SeriesStudentsCount is a string, so using it as a number needs parsing; for example,
        /// int.TryParse("12", out n) sets n to 12 and returns false for text that is not a number.
        /// </summary>
        public string SeriesStudentsCount { get; set; }
        public int CategoryId { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string LessonName { get; set; }
        public Nullable<int> LessonLevelId { get; set; }
        public Nullable<int> AgeGroupId { get; set; }
        public string Description { get; set; }
        public string LessonPicUrl { get; set; }
        public string LessonPicUrl_T { get; set; }
        public long UserId { get; set; }
        public bool IsPrivateLesson { get; set; }
        /// <summary>
        /// Every series member from SeriesId to SDModifiedBy is nullable, while the lesson and LD
        /// members are not, so a row always has lesson values even where every series member is
        /// null.
        /// </summary>
        public Nullable<long> SeriesId { get; set; }
        public string SeriesName { get; set; }
        public Nullable<long> LocationId { get; set; }
        public Nullable<int> SeriesStartDate { get; set; }
        public Nullable<int> SeriesEndDate { get; set; }
        public Nullable<int> TimingFrom { get; set; }
        public Nullable<int> TimingEnd { get; set; }
        public Nullable<int> RepeatTypeId { get; set; }
        /// <summary>
        /// Each day flag is bool?. `Mon_Class == true` is needed in an if, since `if
        /// (row.Mon_Class)` does not compile for bool?, and null counts as no class that day.
        /// </summary>
        public Nullable<bool> Sun_Class { get; set; }
        public Nullable<bool> Mon_Class { get; set; }
        public Nullable<bool> Tue_Class { get; set; }
        public Nullable<bool> Wed_Class { get; set; }
        public Nullable<bool> Thu_Class { get; set; }
        public Nullable<bool> Fri_Class { get; set; }
        public Nullable<bool> Sat_Class { get; set; }
        /// <summary>
        /// Lifted arithmetic applies: CostPerClass 20.0 times TotalClasses 5 gives 100.0, but if
        /// either is null the product is null, not 0.
        /// </summary>
        public Nullable<double> CostPerClass { get; set; }
        public Nullable<double> SeriesCost { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public Nullable<double> Discount { get; set; }
        public Nullable<int> TotalClasses { get; set; }
        /// <summary>
        /// BeatsAccepted, BeatsForClasses and BeatsPerClass are each nullable on their own, and
        /// nothing links them. BeatsPerClass can hold a value while BeatsAccepted is null or false.
        /// </summary>
        public Nullable<bool> BeatsAccepted { get; set; }
        public Nullable<int> BeatsForClasses { get; set; }
        public Nullable<double> BeatsPerClass { get; set; }
        public bool LDPublish { get; set; }
        public int LDCreatedDate { get; set; }
        public long LDCreatedBy { get; set; }
        public int LDModifiedDate { get; set; }
        public long LDModifiedBy { get; set; }
        public Nullable<bool> SDPublish { get; set; }
        public Nullable<int> SDCreatedDate { get; set; }
        public Nullable<long> SDCreatedBy { get; set; }
        public Nullable<int> SDModifiedDate { get; set; }
        public Nullable<long> SDModifiedBy { get; set; }
    }

   public class USP_GetUserLocationList_Result
    {
        public long UserAddressId { get; set; }
        public long UserId { get; set; }
        public Nullable<int> RegionId { get; set; }
        public string RegionName { get; set; }
        /// <summary>
        /// CountryId is a plain int here but int? in the equipment, space and play rows. Moving a
        /// country id from those rows into this one needs a default for null.
        /// </summary>
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
    }

   public class USP_GetUserPlayList_ForRedeemBeat_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// The lowest and highest rates are independent double? members, so nothing here keeps the
        /// lowest at or below the highest, and any of them can be null.
        /// </summary>
        public Nullable<double> AdultRateLowest { get; set; }
        public Nullable<double> AdultRateHighest { get; set; }
        public Nullable<double> ChildRateLowrest { get; set; }
        public Nullable<double> ChildRateHighest { get; set; }
        public Nullable<long> EmailContactDetailId { get; set; }
        public Nullable<long> PhoneContactDetailId { get; set; }
        public Nullable<long> LocationId { get; set; }
        public string BookingLink { get; set; }
        public string AdditionalInfo { get; set; }
        public bool Publish { get; set; }
        public long UserId { get; set; }
        public int CreatedDate { get; set; }
        public int ModifiedDate { get; set; }
        public Nullable<long> ModifiedByUser { get; set; }
        public Nullable<int> CountryId { get; set; }
        public string CountryName { get; set; }
        public Nullable<int> CityId { get; set; }
        public string City { get; set; }
        public Nullable<int> StateId { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<decimal> Latitude { get; set; }
        public Nullable<decimal> Logitude { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string Media { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string OwnerName { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// GoingCount, MayBeCount and NotGoingCount are plain int, so each reads 0 when unset.
        /// Their sum, e.g. 3 + 1 + 2 = 6, is always defined.
        /// </summary>
        public int GoingCount { get; set; }
        public int MayBeCount { get; set; }
        public int NotGoingCount { get; set; }
        /// <summary>
        /// InterestId and InterestType are not nullable, so an unset row reads 0 for both rather
        /// than null.
        /// </summary>
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        /// <summary>
        /// IsFreeEvent is a plain bool, and nothing ties it to the rate members above, so it can
        /// read true while rates are set, or false while all rates are null.
        /// </summary>
        public bool IsFreeEvent { get; set; }
    }
}
