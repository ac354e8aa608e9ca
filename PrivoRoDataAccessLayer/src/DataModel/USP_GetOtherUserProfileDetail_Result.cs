/*
 * Gathers another user's profile into one row: name parts, birthday, gender code, preferred
 * language and picture URLs, with address, phone numbers and email ids each packed into one
 * string, then counts and ratings per module and an optional producer id. Unlike most rows in this
 * layer, its dates are DateTime rather than int.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;

    public partial class USP_GetOtherUserProfileDetail_Result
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
        /// CreatedDate and ModifiedDate are non-nullable DateTime, so they always hold a value,
        /// while Birthday and ProfilePicLastChanged may be null.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public Nullable<long> UserCode { get; set; }
        public string Description { get; set; }
        public string UserAddress { get; set; }
        public string PhoneNumbers { get; set; }
        public string EmailIds { get; set; }
        /// <summary>
        /// Counts and ratings are all nullable, so a consumer must treat null apart from zero;
        /// UserOverAllRating and RecordRating have no matching count field.
        /// </summary>
        public Nullable<int> ForSaleCount { get; set; }
        public Nullable<int> BandCount { get; set; }
        public Nullable<int> SpaceCount { get; set; }
        public Nullable<int> TeachingLessonCount { get; set; }
        public Nullable<int> LearningLessonCount { get; set; }
        public Nullable<int> ReadCount { get; set; }
        public Nullable<int> PlayCount { get; set; }
        public Nullable<float> ForSaleRating { get; set; }
        public Nullable<float> BandRating { get; set; }
        public Nullable<float> SpaceRating { get; set; }
        public Nullable<float> TeachingLessonRating { get; set; }
        public Nullable<float> LearningLessonRating { get; set; }
        public Nullable<float> ReadRating { get; set; }
        public Nullable<float> UserOverAllRating { get; set; }
        public Nullable<float> PlayRating { get; set; }
        public Nullable<float> RecordRating { get; set; }
        public Nullable<long> ProducerId { get; set; }
    }
}
