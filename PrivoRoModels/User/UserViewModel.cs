/*
 * The full user profile answered by GetUserProfileDetail, GetOtherUserProfile and related
 * operations. It inherits every UserBasicInfoViewModel member, Password included, and adds
 * contacts, per-module counts and ratings, bands and skills.
 */
using System;
using System.Collections.Generic;
using PrivoRo.Models.Beats;
using PrivoRo.Models.Patronage;

namespace PrivoRo.Models.User
{
    public class UserViewModel : UserBasicInfoViewModel
    {
        public string ProfilePic { get; set; }
        public string ProfilePic_T { get; set; }
        /// <summary>
        /// A nullable DateTime, while the two dates below are DateTimeOffset and many models here
        /// use ints.
        /// </summary>
        public Nullable<DateTime> ProfilePicUpdatedDate { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public DateTimeOffset ModifiedDate { get; set; }
        public long UserCode { get; set; }
        public List<UserLocationViewModel> AddressList { get; set; }
        public List<UserPhoneViewModel> PhoneList { get; set; }
        public List<UserEmailIdViewModel> EmailList { get; set; }
        /// <summary>
        /// One count per module. The ratings below have two Learn entries, teaching and learning,
        /// and a Record entry with no matching count.
        /// </summary>
        public int ForSaleCount { get; set; }
        public int BandCount { get; set; }
        public int SpaceCount { get; set; }
        public int LearnCount { get; set; }
        public int ReadCount { get; set; }
        public int PlayCount { get; set; }
        public float ForSaleRating { get; set; }
        public float BandRating { get; set; }
        public float SpaceRating { get; set; }
        public float LearnTeachingRating { get; set; }
        public float LearnLearningRating { get; set; }
        public float ReadRating { get; set; }
        public float PlayRating { get; set; }
        public float RecordRating { get; set; }
        public float UserOverallRating { get; set; }
        /// <summary>
        /// A plain long, so an absent value reads as 0.
        /// </summary>
        public long ProducerId { get; set; }
        public List<UserBandViewModel> UserBandList { get; set; }
        public List<ArtistSkillViewModel> SkillMaster { get; set; }
        public BeatsAndNotificationDetailViewModel BeatsAndNotificationDetail { get; set; }
    }
}
