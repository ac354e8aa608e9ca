/*
 * Plain property bags, each holding one row from the result set of the stored procedure named in
 * its class, with no behaviour of their own. Entity Framework fills them by matching result
 * columns to property names, so a property's name and type must stay in step with the procedure's
 * columns. Nullable<T> marks columns that may be null; a non-nullable value-typed property that
 * receives a null raises an error when the row is read. Date stamps come in mixed forms: int in
 * most classes, long? in the space list and DateTime in the profile.
 */
using System;

namespace PrivoRo.DataAccessLayer.DataModel
{
    /// <summary>
    /// Location, contact, country and owner columns sit flat beside the play's own columns rather
    /// than in nested objects.
    /// </summary>
    public class USP_GetUserPlayList_Result
    {
        public long PlayId { get; set; }
        public int ModuleType { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public string Title { get; set; }
        public string PlayDescription { get; set; }
        /// <summary>
        /// The date range and start time are int?, not DateTime, so each value arrives as a raw
        /// number and any conversion is left to the caller.
        /// </summary>
        public Nullable<int> DateRangeStart { get; set; }
        public Nullable<int> DateRangeEnd { get; set; }
        public Nullable<int> StartTime { get; set; }
        /// <summary>
        /// The four rate bounds are separate double? values; nothing here checks that a lowest
        /// value is at most its highest.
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
        /// <summary>
        /// CreatedDate and ModifiedDate are non-nullable int, so a row with either column null
        /// cannot be read into this type.
        /// </summary>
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
        /// <summary>
        /// GoingCount, MayBeCount and NotGoingCount are non-nullable int, so the procedure must
        /// return a number, not null, for each of them.
        /// </summary>
        public int GoingCount { get; set; }
        public int MayBeCount { get; set; }
        public int NotGoingCount { get; set; }
        public string OwnerName { get; set; }
        public string ModuleName { get; set; }
        public long InterestId { get; set; }
        public int InterestType { get; set; }
        public bool IsFreeEvent { get; set; }
    }

    /// <summary>
    /// A single user profile row, with the per-module counts and ratings side by side as separate
    /// columns.
    /// </summary>
    public class USP_GetUserProfileDetail_Result
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Birthday and ProfilePicLastChanged are real DateTime? values, unlike the int stamps in
        /// most other classes here.
        /// </summary>
        public Nullable<System.DateTime> Birthday { get; set; }
        public Nullable<short> Gender { get; set; }
        public string PreferedLanguage { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public Nullable<System.DateTime> ProfilePicLastChanged { get; set; }
        /// <summary>
        /// The created and modified stamps are DATETIME columns (MariaDB has no type that is read
        /// back as DateTimeOffset); the DAL widens them to the view model's DateTimeOffset.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public string UserAddress { get; set; }
        /// <summary>
        /// EmailIds and PhoneNumbers are plain strings, so however many values the procedure
        /// returns arrive as one text value; no splitting happens here.
        /// </summary>
        public string EmailIds { get; set; }
        public string PhoneNumbers { get; set; }
        public Nullable<long> UserCode { get; set; }
        public string Description { get; set; }
        public Nullable<int> ForSaleCount { get; set; }
        public Nullable<int> BandCount { get; set; }
        public Nullable<int> SpaceCount { get; set; }
        public Nullable<int> ReadCount { get; set; }
        public Nullable<int> TeachingLessonCount { get; set; }
        public Nullable<int> LearningLessonCount { get; set; }
        public Nullable<float> ForSaleRating { get; set; }
        public Nullable<float> BandRating { get; set; }
        public Nullable<float> SpaceRating { get; set; }
        /// <summary>
        /// ReadRating, PlayRating and RecordRating are non-nullable float while the other ratings
        /// are float?, so a null in one of these three columns cannot be materialized.
        /// </summary>
        public float ReadRating { get; set; }
        public Nullable<float> TeachingLessonRating { get; set; }
        public Nullable<float> LearningLessonRating { get; set; }
        public Nullable<float> UserOverAllRating { get; set; }
        public float PlayRating { get; set; }
        public Nullable<int> PlayCount { get; set; }
        public float RecordRating { get; set; }
        /// <summary>
        /// ProducerId is long?, so a profile without that value reads back as null rather than 0.
        /// </summary>
        public Nullable<long> ProducerId { get; set; }
        public string SkillMaster { get; set; }
        public string UserBandList { get; set; }
    }

    /// <summary>
    /// Space rows keep Space_Area, Capacity, TimingFrom and TimingTo as strings, so this type
    /// applies no numeric or time checks to them.
    /// </summary>
    public class USP_GetUserSpaceList_Result
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Space_Area { get; set; }
        public string Capacity { get; set; }
        public Nullable<bool> Wifi { get; set; }
        public Nullable<bool> Parking { get; set; }
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        /// <summary>
        /// AvailableFrom is DateTime? while CreatedDate is long?, so the two stamps arrive in
        /// different forms and need separate handling.
        /// </summary>
        public Nullable<System.DateTime> AvailableFrom { get; set; }
        public long UserId { get; set; }
        public bool Publish { get; set; }
        public Nullable<long> CreatedDate { get; set; }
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
        public Nullable<float> AvgRating { get; set; }
    }

    /// <summary>
    /// Teaching-lesson rows; the LD-prefixed publish, created and modified fields keep those names
    /// because they must match the result columns.
    /// </summary>
    public class USP_GetUserTeachingLessonList_Result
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
        /// <summary>
        /// LDCreatedDate and LDModifiedDate are non-nullable int, and LDCreatedBy and LDModifiedBy
        /// are non-nullable long, so each must be present in every row.
        /// </summary>
        public int LDCreatedDate { get; set; }
        public long LDCreatedBy { get; set; }
        public int LDModifiedDate { get; set; }
        public long LDModifiedBy { get; set; }
        /// <summary>
        /// SeriesList, SoundCloudTrackList and YouTubeVideoList each hold their whole column as a
        /// single string; nothing here parses them.
        /// </summary>
        public string SeriesList { get; set; }
        public string SoundCloudTrackList { get; set; }
        public string YouTubeVideoList { get; set; }
        public Nullable<long> TeacherProfileId { get; set; }
        public string TeacherName { get; set; }
        public Nullable<float> LessonRating { get; set; }
    }

    /// <summary>
    /// Topic rows for a user; TopicId is long? here even though it identifies the row, so callers
    /// must handle a null id.
    /// </summary>
    public class USP_GetUserTopicList_Result
    {
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
        public Nullable<int> MediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string LatestComment { get; set; }
        public Nullable<int> LikeCount { get; set; }
        /// <summary>
        /// UserLikeStatus is non-nullable long while LikeCount is int?, so a missing like count
        /// reads as null, but a missing status cannot be read.
        /// </summary>
        public long UserLikeStatus { get; set; }
    }

    /// <summary>
    /// A wallet balance row carrying the user, the module id and the WalletModule text; TotalLute
    /// is double?, so an absent total reads as null, not 0.
    /// </summary>
    public class USP_GetWalletTotalBalance_Result
    {
        public long WalletId { get; set; }
        public string WalletModule { get; set; }
        public long UserId { get; set; }
        public long ModuleId { get; set; }
        public Nullable<double> TotalLute { get; set; }
    }

    /// <summary>
    /// Thread rows; compared with USP_GetUserTopicList_Result, this type adds Type and ModuleId and
    /// lacks the media, latest-comment and like columns.
    /// </summary>
    public class USP_MyThreadList_Result
    {
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<short> Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
    }

    public class USP_PatronageMyBandtList_Result
    {
        public long ArtistId { get; set; }
        public string Title { get; set; }
        public string MyStatus { get; set; }
        /// <summary>
        /// BannerMediaUrl is int? while BannerUrl is a string; they are separate columns, and this
        /// type does not relate them.
        /// </summary>
        public Nullable<int> BannerMediaUrl { get; set; }
        public string BannerUrl { get; set; }
        public Nullable<int> ProfileMediaType { get; set; }
        public string ProfilePicURL { get; set; }
        public string ProfileHeader { get; set; }
        public string ProfileDetail { get; set; }
        public Nullable<int> IntroductionMediaType { get; set; }
        public string IntroductionUrl { get; set; }
        public bool EnableMessages { get; set; }
        public bool EnableDonation { get; set; }
        public long UserId { get; set; }
        public bool Publish { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// DonationPlans and Skills are single strings holding whatever the procedure returns for
        /// those columns.
        /// </summary>
        public string DonationPlans { get; set; }
        public string Skills { get; set; }
        public Nullable<int> PatronCount { get; set; }
        /// <summary>
        /// FeedCount is non-nullable int but PatronCount is int?, so only FeedCount must always be
        /// returned as a number.
        /// </summary>
        public int FeedCount { get; set; }
        public Nullable<double> LutesPerMonth { get; set; }
        public Nullable<long> MessageWindowId { get; set; }
    }

    /// <summary>
    /// Article search rows; UserRating is a string while AvgRating is float?, so the two ratings
    /// cannot be compared without a conversion.
    /// </summary>
    public class USP_SearchArticleList_Result
    {
        public long ArticleId { get; set; }
        public string ArticleTitle { get; set; }
        public string ArticleDescription { get; set; }
        public Nullable<int> TotalViewCount { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        /// <summary>
        /// FavoriteArticleId is long? and reads back as null when its column is null.
        /// </summary>
        public Nullable<long> FavoriteArticleId { get; set; }
        public string PostedBy { get; set; }
        public Nullable<float> AvgRating { get; set; }
        public string UserRating { get; set; }
    }

    /// <summary>
    /// A minimal sub-category row that pairs each SubCategoryId with its CategoryId and name.
    /// </summary>
    public class USP_SearchBandSubCategory_Result
    {
        public int CategoryId { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }

    /// <summary>
    /// Band search rows with the same shape as USP_SearchFavoriteBandThumbnailViewList_Result,
    /// except that CreatedDate and FavouriteBandid are non-nullable here.
    /// </summary>
    public class USP_SearchBandThumbnailViewList_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public long UserId { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public int CreatedDate { get; set; }
        /// <summary>
        /// FavouriteBandid is long, not long?, so a null column cannot be read into this type,
        /// unlike the long? in the favourite list.
        /// </summary>
        public long FavouriteBandid { get; set; }
        public string BandOwnerName { get; set; }
        public Nullable<double> BandRating { get; set; }
    }

    /// <summary>
    /// Has the same properties as USP_SearchBandThumbnailViewList_Result, but CreatedDate is int?
    /// and FavouriteBandid is long?, so these rows tolerate nulls in those two columns.
    /// </summary>
    public class USP_SearchFavoriteBandThumbnailViewList_Result
    {
        public long BandId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Nullable<int> SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string BandTitle { get; set; }
        public long UserId { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string SmallPicURL { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> FavouriteBandid { get; set; }
        public string BandOwnerName { get; set; }
        public Nullable<double> BandRating { get; set; }
    }

    /// <summary>
    /// Has identical property names and types to USP_MyThreadList_Result, yet is a separate type,
    /// so values cannot be assigned between the two without copying each property.
    /// </summary>
    public class USP_SearchMyThreadList_Result
    {
        public Nullable<long> TopicId { get; set; }
        public string TopicTitle { get; set; }
        public string TopicDescription { get; set; }
        public string ImageURL { get; set; }
        public string ImageURL_T { get; set; }
        public string ImageURL_S { get; set; }
        public string PostedBy { get; set; }
        public Nullable<bool> Publish { get; set; }
        public int ViewCount { get; set; }
        public int CommentCount { get; set; }
        public Nullable<short> Type { get; set; }
        public Nullable<long> ModuleId { get; set; }
        public Nullable<int> CreatedDate { get; set; }
        public Nullable<long> UserId { get; set; }
        public string OwnerName { get; set; }
    }

    /// <summary>
    /// A slim user search row; Location is one string, unlike the separate country, state, city and
    /// street columns of the play and space rows.
    /// </summary>
    public class USP_SearchUser_Result
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string ProfilePicURL { get; set; }
        public string ThumbnailProfilePicURL { get; set; }
        public string Location { get; set; }
    }

    /// <summary>
    /// A token check row; IsAccessTokenExpire, IsDeleted and IsAccountVerified are bool?, so a
    /// caller testing them must decide how to treat null.
    /// </summary>
    public class USP_ValidateAuthenticationToken_Result
    {
        public string AccessToken { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> IsAccessTokenExpire { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsAccountVerified { get; set; }
    }

    /// <summary>
    /// A username lookup row in which every value-typed column is nullable, including UserId, so a
    /// null id reads back as null rather than 0.
    /// </summary>
    public class USP_VerifyUserName_Result
    {
        public Nullable<long> UserId { get; set; }
        public string UserName { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> ServiceType { get; set; }
        public Nullable<bool> IsAccountVerified { get; set; }
    }
}
