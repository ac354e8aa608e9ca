/*
 * Wraps the patronage stored procedures exposed by the Entity Framework context and turns their
 * rows and output parameters into view models inside CommonServiceResponse objects. Each public
 * method logs its call, invokes a procedure and then reports the outcome. Success sets Result to
 * ONE with Result_value; failure sets Result to ZERO with an Error_value; any exception is logged
 * and becomes error code 101. Several write methods that succeed hand off to a read method in this
 * class, GetArtistProfileDetail or GetDonationPlanList, so the caller gets the stored state back
 * instead of an echo of the request. All methods share the one context built in the constructor,
 * and the paged readers take page size and total count from output parameters once the rows have
 * been read.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.Discuss;
using PrivoRo.Models.Media;
using PrivoRo.Models.Patronage;
using PrivoRo.Utilities;
using DAL = PrivoRo.DataAccessLayer.DataModel;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrivoRo.DataAccessLayer.Patronage
{
    /// <summary>
    /// Holds no state apart from its logger and its context, so its methods can be called in any
    /// order. Write methods that reload data call sibling read methods on this same instance, so
    /// both steps run through the same context.
    /// </summary>
    public class PatronageDAL
    {
        // The logger for unhandled exception
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Assigned once in the constructor and never replaced afterwards. Every procedure call in
        /// this class goes through it, including nested calls such as CreateUpdateArtistProfile
        /// reaching GetArtistProfileDetail, or a delete reaching GetDonationPlanList.
        /// </summary>
        private DAL.PrivoRoEntities _dbContext;

        #region "Constructor(s)"

        /// <summary>
        /// Takes no arguments; the context is built eagerly here, so any method can be called
        /// straight after construction without further setup.
        /// </summary>
        public PatronageDAL()
        {
            // Without this assignment every method would throw NullReferenceException on its first
            // procedure call, which the catch blocks would report only as error 101.
            _dbContext = new DAL.PrivoRoEntities();
        }

        #endregion

        #region "My Band"

        /// <summary>
        /// To Get My Created Band List
        /// </summary>
        /// <param name="_Request">Contains model for module id and submodule id</param>
        /// <param name="UserId">Logged in userid</param>
        /// <returns>List of band profile</returns>
        public CommonServiceResponse<List<ArtistProfileViewModel>> PatronageMyBandList(ModuleIdRequestModel _Request, Int64 UserId)
        {
            // Maps every band row the procedure returns for UserId to an ArtistProfileViewModel.
            // The _Request argument is never passed to the procedure, so its module and submodule
            // ids do not influence which bands come back.
            logger.Info("Data Access Layer: PatronageMyBandList function called.");
            CommonServiceResponse<List<ArtistProfileViewModel>> _Response = new CommonServiceResponse<List<ArtistProfileViewModel>>();

            try
            {
                List<ArtistProfileViewModel> lstRetResult = new List<ArtistProfileViewModel>();
                // The result is enumerated once by the foreach below. An empty result set is not
                // treated as an error: it produces Result ONE with an empty list. The null branch
                // is the only path to error 111.
                var result = _dbContext.USP_PatronageMyBandtList(UserId);

                if (result != null)
                {
                    foreach (var item in result)
                    {
                        ArtistProfileViewModel _resModel = new ArtistProfileViewModel();
                        // ArtistId from the procedure row becomes ArtistProfileId; the other text
                        // columns copy across unchanged.
                        _resModel.ArtistProfileId = item.ArtistId;
                        _resModel.UserId = item.UserId;
                        _resModel.UserName = item.UserName;
                        _resModel.Title = item.Title;
                        _resModel.MyStatus = item.MyStatus;
                        _resModel.ProfileHeader = item.ProfileHeader;
                        _resModel.ProfileDetail = item.ProfileDetail;
                        // Get Profile Banner URL
                        if (item.BannerMediaUrl == (int)MediaType.Image)
                        {
                            // Reached only when the BannerMediaUrl column equals the numeric value
                            // of MediaType.Image. A value that matches neither Image nor Video
                            // skips both branches and leaves BannerMediaType at the view model's
                            // default.
                            _resModel.BannerMediaType = MediaType.Image;
                        }
                        else if (item.BannerMediaUrl == (int)MediaType.Video)
                        {
                            _resModel.BannerMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.IntroductionMediaType == (int)MediaType.Image)
                        {
                            // Same rule as the banner: only exact Image or Video values are
                            // translated, and anything else leaves IntroductionMediaType
                            // untouched.
                            _resModel.IntroductionMediaType = MediaType.Image;
                        }
                        else if (item.IntroductionMediaType == (int)MediaType.Video)
                        {
                            _resModel.IntroductionMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.ProfileMediaType == (int)MediaType.Image)
                        {
                            // The profile picture's media kind goes into TypeOfMedia, the property
                            // that CreateUpdateArtistProfile later casts back to int when saving.
                            _resModel.TypeOfMedia = MediaType.Image;
                        }
                        else if (item.ProfileMediaType == (int)MediaType.Video)
                        {
                            _resModel.TypeOfMedia = MediaType.Video;
                        }

                        // Normalises the message flag to exactly 1 or 0. Convert.ToInt32 turns
                        // true into 1 and null into 0, so a stored true yields 1. False, null or
                        // any other number, for example 2, yields 0.
                        if (Convert.ToInt32(item.EnableMessages) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableMessage = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableMessage = (int)LookupValues.ZERO;
                        }

                        // Donation flag follows the same 1-or-0 rule as the message flag, so the
                        // view model never carries values other than ONE or ZERO here.
                        if (Convert.ToInt32(item.EnableDonation) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableDonation = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableDonation = (int)LookupValues.ZERO;
                        }

                        // Skills is copied as delivered by the procedure; no parsing or splitting
                        // happens in this class.
                        _resModel.Skills = item.Skills;
                        // Donation Plans
                        if (!string.IsNullOrEmpty(item.DonationPlans))
                        {
                            // The DonationPlans column carries XML that GenericSerializer turns
                            // into a list; a null or empty column leaves DonationPlans at its
                            // default. If deserialization throws, the catch replaces the whole
                            // response with error 101, so one bad row loses the entire list.
                            _resModel.DonationPlans = GenericSerializer.XMLDeserializer<List<DonationPlanViewModel>>(item.DonationPlans);
                        }
                        _resModel.ProfileBannerURL = item.BannerUrl;
                        _resModel.ProfilePicURL = item.ProfilePicURL;
                        _resModel.IntroductionMediaURL = item.IntroductionUrl;
                        _resModel.FeedCount = item.FeedCount;
                        // Convert.ToInt64 turns a null MessageWindowId column into 0 rather than
                        // throwing.
                        _resModel.MessageWindowId = Convert.ToInt64(item.MessageWindowId);
                        // Publish is converted with Convert.ToInt32, so true becomes 1, false
                        // becomes 0 and a null value becomes 0.
                        _resModel.Published = Convert.ToInt32(item.Publish);

                        lstRetResult.Add(_resModel);
                    }
                    // Success path: Result ONE is paired with the full mapped list, and
                    // Error_value stays unset.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new List<ArtistProfileViewModel>();
                    _Response.Result_value = lstRetResult;
                }
                else
                {
                    // Only reached when the procedure call itself returned null; error 111
                    // separates this case from exceptions, which use 101.
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                // Any exception, including one raised mid-loop by a conversion or the
                // deserializer, discards the partly built list; the caller sees only error 101 and
                // the log holds the details.
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return _Response;
        }

        /// <summary>
        /// To Publish Or Unpublish Patronage Band
        /// </summary>
        /// <param name="_Request">Contains model for publish or not</param>
        /// <param name="UserId">Logged in userid</param>
        /// <returns>Boolean</returns>
        public CommonServiceResponse<bool> PublishUnPublishPatronageBand(MakePublishUnPublishRequest _Request, Int64 UserId)
        {
            // Turns the numeric Publish flag into a bool and asks the procedure to update the band
            // named by ModuleId for UserId. Success depends only on the value the procedure call
            // returns being above zero, and the response carries true rather than any id.
            logger.Info("Data Access Layer: PublishUnPublishPatronageBand function called.");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            try
            {
                bool publishStatus = false;
                // The raw publish flag and module id are written at Info level ahead of the
                // update, so they appear in the log even when the call then fails.
                logger.Info(_Request.Publish);
                logger.Info(_Request.ModuleId);
                // Only the exact value 1 publishes. Values such as 0, 2 or -1 all unpublish,
                // because publishStatus starts out false.
                if (_Request.Publish == 1)
                {
                    publishStatus = true;
                }

                // The procedure call's return value is converted with Convert.ToInt32. A value of
                // 0 or less falls into the error branch with code 101, the same code and text the
                // catch uses, so callers cannot tell the two failures apart.
                if (Convert.ToInt32(_dbContext.USP_UpdatePatronageBandPublishInfo(_Request.ModuleId, publishStatus, UserId)) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // The procedure gives no error details back to this method, so a fixed code
                    // and text are reported.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating band publish detail." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating band publish detail." };
            }
            return _Response;
        }



        /// <summary>
        /// To Delete Patronage Band Profile
        /// </summary>
        /// <param name="_Request">Contains model for profile id</param>
        /// <param name="UserId">Logged in userid</param>
        /// <returns>it return success or error</returns>
        public CommonServiceResponse<int> DeletePatronageBandProfile(MakePublishUnPublishRequest _Request, Int64 UserId)
        {
            // Deletes the band named by _Request.ModuleId for UserId through a procedure that
            // reports via three output parameters. Unlike PublishUnPublishPatronageBand, success
            // is read from the Result output, and on failure the procedure's own code and text are
            // passed on. _Request.Publish is not read here.
            logger.Info("Data Access Layer: DeletePatronageBandProfile function called.");
            CommonServiceResponse<int> _Response = new CommonServiceResponse<int>();

            try
            {
                // Entity Framework fills these ObjectParameter values when the procedure executes,
                // so Value may only be read after the call below.
                var outputResult = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(int));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // Argument order must match the procedure signature on the context: module id,
                // user id, then the Result, ErrorCode and ErrorText outputs.
                _dbContext.USP_DeletePatronageBand(
                    _Request.ModuleId,
                    UserId,
                    outputResult,
                    ErrorCode,
                    ErrorText
                    );

                // For example, an output Result of 1 gives success with Result_value ONE. A Result
                // of 0 or a negative value takes the error branch, which uses the procedure's own
                // ErrorCode and ErrorText.
                if (Convert.ToInt32(outputResult.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = (int)LookupValues.ONE;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // The code and text pass through unchanged, so callers see whatever codes the
                    // procedure defines rather than this class's 101, 111 and 112.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                // Only exceptions get the fixed code 101 here; failures reported by the procedure
                // keep their own code from the branch above.
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in deleting band." };
            }
            return _Response;
        }
        #endregion

        #region "Create/Update Artist Profile"
        /// <summary>
        /// To Create Artist Profile
        /// </summary>
        /// <param name="_Request">Contains model for creating artist profile</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns>Artist profile</returns>
        public CommonServiceResponse<ArtistProfileViewModel> CreateUpdateArtistProfile(CreateArtistProfileViewModel _Request, Int64 UserId)
        {
            // Saves an artist profile through one procedure that handles both creation and
            // editing. On success it reloads the saved profile via GetArtistProfileDetail, so the
            // response reflects what the database now holds, including fields the request never
            // carried, such as PatronageCount.
            logger.Info("Data Access Layer: CreateUpdateArtistProfile function called.");
            CommonServiceResponse<ArtistProfileViewModel> _Response = new CommonServiceResponse<ArtistProfileViewModel>();

            try
            {
                // Result is typed Int64 because its value is fed back as ModuleId into
                // GetArtistProfileDetail below.
                var outputResult = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));
                // Both flags are logged in their converted boolean form, the same conversion used
                // for the procedure arguments below.
                logger.Info(Convert.ToBoolean(_Request.EnableMessage));
                logger.Info(Convert.ToBoolean(_Request.EnableDonation));
                // Argument order must match the procedure signature on the context. IsPicChanged
                // is cast to int and then to bool, so 0 means false and any other number means
                // true. The two Enable flags, if numeric, follow the same zero/nonzero rule.
                _dbContext.USP_CreateEditUserArtistProfile(
                    UserId,
                    _Request.ArtistProfileId,
                    _Request.Title,
                    _Request.MyStatus,
                    (int)_Request.TypeOfMedia,
                    _Request.ProfilePicURL,
                    Convert.ToBoolean((int)_Request.IsPicChanged),
                    _Request.ProfileHeader,
                    _Request.ProfileDetail,
                    Convert.ToBoolean(_Request.EnableMessage),
                    Convert.ToBoolean(_Request.EnableDonation),
                    _Request.Skills,
                    _Request.IPAddress,
                    outputResult,
                    ErrorCode,
                    ErrorText
                    );

                // Compared as Int64, so a large output does not overflow; for example, an output
                // of 5000000000 passes the test and becomes ModuleId 5000000000.
                if (Convert.ToInt64(outputResult.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    // Get New Artist Profile Detail

                    ModuleIdRequestModel _ReqVw = new ModuleIdRequestModel();
                    // The value written by the save becomes the key the detail procedure is
                    // queried with.
                    _ReqVw.ModuleId = Convert.ToInt64(outputResult.Value);
                    // SubModuleId is fixed at ONE for this reload; it reaches USP_GetArtistProfile
                    // as its third argument.
                    _ReqVw.SubModuleId = (int)LookupValues.ONE;

                    // The whole response is replaced by the reload's response. If the save
                    // succeeds but the reload finds no row, the caller receives Result ZERO with
                    // error 112 even though the data was written.
                    _Response = this.GetArtistProfileDetail(_ReqVw, UserId);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // The procedure's own error code and text are returned when it reports a
                    // Result of zero or less.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                // Exceptions from the reload are caught inside GetArtistProfileDetail itself, so
                // this catch only sees failures from the save call or from reading its outputs.
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in creating artist profile." };
            }
            return _Response;
        }

        /// <summary>
        /// To Get Artist Profile Detail
        /// </summary>
        /// <param name="_Request">Contains model for artist profile detail</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns>Artist profile detail</returns>
        public CommonServiceResponse<ArtistProfileViewModel> GetArtistProfileDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            // Loads one artist profile by passing UserId, ModuleId and SubModuleId to the
            // procedure, maps it, and enriches it with the most recent feed topic from the
            // discussion data layer. It is called directly and by CreateUpdateArtistProfile after
            // a save.
            logger.Info("Data Access Layer: GetArtistProfileDetail function called.");
            CommonServiceResponse<ArtistProfileViewModel> _Response = new CommonServiceResponse<ArtistProfileViewModel>();

            try
            {
                // FirstOrDefault keeps only the first row. Extra rows are ignored, and no row at
                // all leads to error 112 further down.
                var result = _dbContext.USP_GetArtistProfile(UserId, _Request.ModuleId, _Request.SubModuleId).FirstOrDefault();
                List<DonationPlanViewModel> lstDonationPlans = new List<DonationPlanViewModel>();

                if (result != null)
                {
                    ArtistProfileViewModel _resModel = new ArtistProfileViewModel();
                    // Unlike the list methods, UserName is not mapped in this detail view.
                    _resModel.ArtistProfileId = result.ArtistId;
                    _resModel.UserId = result.UserId;
                    _resModel.Title = result.Title;
                    _resModel.MyStatus = result.MyStatus;
                    _resModel.ProfileHeader = result.ProfileHeader;
                    _resModel.ProfileDetail = result.ProfileDetail;

                    // Get Profile Banner URL
                    if (result.BannerMediaUrl == (int)MediaType.Image)
                    {
                        _resModel.BannerMediaType = MediaType.Image;
                    }
                    else if (result.BannerMediaUrl == (int)MediaType.Video)
                    {
                        _resModel.BannerMediaType = MediaType.Video;
                    }
                    // Check If it's an image or video
                    if (result.IntroductionMediaType == (int)MediaType.Image)
                    {
                        _resModel.IntroductionMediaType = MediaType.Image;
                    }
                    else if (result.IntroductionMediaType == (int)MediaType.Video)
                    {
                        _resModel.IntroductionMediaType = MediaType.Video;
                    }
                    // Only this detail method copies the introduction thumbnail; the list methods
                    // in this class leave IntroductionMediaThumb_URL unset.
                    _resModel.IntroductionMediaThumb_URL = result.IntroductionMediaThumb_Url;
                    // Check If it's an image or video
                    if (result.ProfileMediaType == (int)MediaType.Image)
                    {
                        _resModel.TypeOfMedia = MediaType.Image;
                    }
                    else if (result.ProfileMediaType == (int)MediaType.Video)
                    {
                        _resModel.TypeOfMedia = MediaType.Video;
                    }

                    if (Convert.ToInt32(result.EnableMessages) == (int)LookupValues.ONE)
                    {
                        _resModel.EnableMessage = (int)LookupValues.ONE;
                    }
                    else
                    {
                        _resModel.EnableMessage = (int)LookupValues.ZERO;
                    }

                    if (Convert.ToInt32(result.EnableDonation) == (int)LookupValues.ONE)
                    {
                        _resModel.EnableDonation = (int)LookupValues.ONE;
                    }
                    else
                    {
                        _resModel.EnableDonation = (int)LookupValues.ZERO;
                    }

                    _resModel.Skills = result.Skills;
                    // PatronageCount, MonthlyDonation, the skill master list, band member data and
                    // FollowedId are mapped only here, never by the list methods.
                    _resModel.PatronageCount = result.PatronCount;
                    // Convert.ToSingle narrows LutesPerMonth to single precision, roughly seven
                    // significant digits; a null value converts to 0.
                    _resModel.MonthlyDonation = Convert.ToSingle(result.LutesPerMonth);
                    // Donation Plans
                    if (!string.IsNullOrEmpty(result.DonationPlans))
                    {
                        // Three XML columns, DonationPlans, SkillMaster and ArtistBandMemberList,
                        // are deserialised independently. Each empty column leaves its list at the
                        // default, so one missing section does not block the others, but a throw
                        // in any of them fails the whole call with 101.
                        _resModel.DonationPlans = GenericSerializer.XMLDeserializer<List<DonationPlanViewModel>>(result.DonationPlans);
                    }
                    if (!string.IsNullOrEmpty(result.SkillMaster))
                    {
                        // SkillMaster becomes a list of ArtistSkillViewModel, separate from the
                        // plain Skills value copied above.
                        _resModel.SkillMaster = GenericSerializer.XMLDeserializer<List<ArtistSkillViewModel>>(result.SkillMaster);
                    }
                    if (!string.IsNullOrEmpty(result.ArtistBandMemberList))
                    {
                        _resModel.BandMemberList = GenericSerializer.XMLDeserializer<List<ArtistBandMemberViewModel>>(result.ArtistBandMemberList);
                    }

                    // The request status and pending count come straight from the row with no
                    // conversion, so their types must match the view model's.
                    _resModel.BandMemberRequestStatus = result.BandMemberRequestStatus;
                    _resModel.PendingBandMemberRequestCount = result.PendingBandMemberRequestCount;
                    // RecentFeedId gates the extra lookup below: 0 or a negative id skips it and
                    // RecentFeed stays unset.
                    _resModel.RecentFeedId = result.RecentFeedId;
                    //get recent feed information
                    if (_resModel.RecentFeedId > 0)
                    {
                        // The topic is fetched through a new DiscussDAL instance rather than
                        // through a procedure on _dbContext.
                        DataAccessLayer.Discuss.DiscussDAL _dalDiscuss = new Discuss.DiscussDAL();
                        var ObjFeed = _dalDiscuss.GetLastVisitTopicDetail(_resModel.RecentFeedId, UserId);
                        // Only a successful lookup attaches the topic. A failed lookup leaves
                        // RecentFeed unset without failing the profile response, while an
                        // exception escaping the lookup would reach this method's catch and return
                        // 101 instead.
                        if (ObjFeed.Result == (int)LookupValues.ONE)
                        {
                            _resModel.RecentFeed = new AdvancedTopicViewModel();
                            _resModel.RecentFeed = ObjFeed.Result_value;
                        }
                    }
                    // The URL columns are copied after the feed lookup; the order does not matter,
                    // because none of them feed into that call.
                    _resModel.ProfileBannerURL = result.BannerUrl;
                    _resModel.ProfilePicURL = result.ProfilePicURL;
                    _resModel.IntroductionMediaURL = result.IntroductionUrl;
                    _resModel.FeedCount = result.FeedCount;
                    _resModel.Published = Convert.ToInt32(result.Publish);
                    _resModel.MessageWindowId = Convert.ToInt64(result.MessageWindowId);
                    // FollowedId goes through Convert.ToInt64, so a null column becomes 0.
                    _resModel.FollowedId = Convert.ToInt64(result.FollowedId);

                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = _resModel;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // No row for the given ids is reported as 112, the not-found code also used by
                    // the donation readers.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 112, ErrorText = "Artist profile not found." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting details." };
            }

            return _Response;
        }

        /// <summary>
        /// For Enable Disable Artist Profile Features Settings
        /// </summary>
        /// <param name="_Request">Contains model for enable or disable messages and donation</param>
        /// <param name="UserId">Logged in userid</param>
        /// <returns>Boolean</returns>
        public CommonServiceResponse<bool> ArtistProfileFeaturesSettings(ArtistProfileFeatureSettings _Request, Int64 UserId)
        {
            // Switches the message and donation features for one artist profile on or off. Success
            // is judged only by the value the procedure call returns. Failures always carry the
            // fixed code 101 with the same text as the catch.
            logger.Info("Data Access Layer: ArtistProfileFeaturesSettings function called.");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            try
            {
                // These three outputs are handed to the procedure, and none of them is read back
                // by this method.
                var TeacherProfileId = new System.Data.Entity.Core.Objects.ObjectParameter("TeacherProfileId", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // EnableMessage and EnableDonation are passed exactly as they arrive, without the
                // Convert.ToBoolean step that CreateUpdateArtistProfile applies.
                if (Convert.ToInt32(_dbContext.USP_EnableDisableSettings(UserId, _Request.ArtistProfileId, _Request.EnableMessage, _Request.EnableDonation, TeacherProfileId, ErrorCode, ErrorText)) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // A return value of 0 or less ends here with the fixed code and text.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating profile settings." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating profile settings." };
            }

            return _Response;
        }

        /// <summary>
        /// To Follow Or UnFollow Artist
        /// </summary>
        /// <param name="_Request">Contains model for artist profile id and follow or unfollow</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<Int64> ArtistFollowUnFollow(ArtistFollowUnFollowViewModel _Request, Int64 UserId)
        {
            // Follows or unfollows depending on _Request.Follow, which reaches the procedure
            // unchanged. Success requires the call's return value to be above zero, and the Result
            // output, converted to Int64, becomes Result_value.
            logger.Info("Data Access Layer: ArtistFollowUnFollow function called.");
            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // Besides user, artist and follow flag, the procedure always receives the constant
                // ONE and an empty string from this method, followed by the three outputs.
                if (Convert.ToInt32(_dbContext.USP_FollowUnfollowArtist(UserId, _Request.ArtistProfileId,
                    _Request.Follow, (int)PrivoRo.Utilities.LookupValues.ONE, "", Result, ErrorCode, ErrorText)) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    // Result is read only after the call has run; for example, an output of 37
                    // becomes Result_value 37.
                    _Response.Result_value = Convert.ToInt64(Result.Value) ;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in settings." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in settings." };
            }

            return _Response;
        }

        /// <summary>
        /// To Create Message Window
        /// </summary>
        /// <param name="_Request">Contains model for artist message window</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<Int64> CreateMessageWindow(ArtistMessageWindowViewModel _Request, Int64 UserId)
        {
            // Asks the procedure to create a message window for the artist profile, passing the
            // caller's id and ArtistUserId. The TopicId output is what comes back, so the window
            // is identified by a topic id.
            logger.Info("Data Access Layer: CreateMessageWindow function called.");
            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();

            try
            {
                var TopicId = new System.Data.Entity.Core.Objects.ObjectParameter("TopicId", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // The constant empty string sits between the artist user id and the outputs in
                // every call from this method.
                if (Convert.ToInt32(_dbContext.USP_CreatePatronageMessageWindow(_Request.ArtistProfileId, UserId,
                _Request.ArtistUserId, "", TopicId, ErrorCode, ErrorText)) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    // TopicId is read only on the success path; on failure the fixed code 101 is
                    // used, and the procedure's error outputs are not consulted.
                    _Response.Result_value = Convert.ToInt64(TopicId.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in creating message window." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in creating message window." };
            }

            return _Response;
        }

        /// <summary>
        /// For Uplaoding Artist Profile Media
        /// </summary>
        /// <param name="ArtistProfileId">Artist profile id</param>
        /// <param name="Type">1 banner, 2 intro, 3 profile</param>
        /// <param name="_UploadMediaResult">For uploading media</param>
        /// <param name="UserId">Logged in userid</param>
        public CommonServiceResponse<bool> ArtistProfileMediaUpdate(Int64 ArtistProfileId, Int32 Type, UploadMediaResult _UploadMediaResult, Int64 UserId)
        {
            // Stores the URLs of freshly uploaded media for one slot of an artist profile. Type
            // chooses the slot, and the upload result supplies the media kind, the main URL and
            // MediaURL_T. The response is true on success, with no id.
            logger.Info("Data Access Layer: ArtistProfileMediaUpdate function called.");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // TypeOfMedia is cast to its numeric enum value for the procedure. The same error
                // text is used whichever Type value was passed.
                if (Convert.ToInt32(_dbContext.USP_UpdateBanner(UserId, ArtistProfileId, Type, (int)_UploadMediaResult.TypeOfMedia,
                    _UploadMediaResult.MediaURL, _UploadMediaResult.MediaURL_T, Result,
                    ErrorCode, ErrorText)) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    // Success depends only on the call's return value; the Result output is passed
                    // in but not inspected.
                    _Response.Result_value = true;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating profile banner." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating profile banner." };
            }

            return _Response;
        }

        #endregion

        #region "Donation"

        /// <summary>
        /// To Create Edit Donation
        /// </summary>
        /// <param name="_Request">Contains model for Donation</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<List<DonationPlanViewModel>> CreateEditDonationDetail(DonationPlanViewModel _Request, Int64 UserId)
        {
            // Creates or edits one donation plan of an artist profile. On success it responds with
            // the full refreshed plan list for that profile rather than the single saved plan.
            logger.Info("Data Access Layer: CreateEditDonationDetail function called.");
            CommonServiceResponse<List<DonationPlanViewModel>> _Response = new CommonServiceResponse<List<DonationPlanViewModel>>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // Argument order follows the procedure signature: user, profile, plan id, the plan
                // fields, IPAddress, then the three outputs.
                _dbContext.USP_CreateEditDonationPlan(UserId, _Request.ArtistProfileId, _Request.DonationPlanId,
                    _Request.Title, _Request.Description, _Request.LutePerMonth, _Request.MinMonthSupport, _Request.AmountPerMonth,
                    _Request.IPAddress, Result, ErrorCode, ErrorText);

                // Result is compared as Int64 to match its declared type. Any value above zero
                // replaces the response with GetDonationPlanList for _Request.ArtistProfileId, so
                // a reload failure appears as that method's error even though the plan was saved.
                if (Convert.ToInt64(Result.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully fetched donation plan
                    _Response = this.GetDonationPlanList(_Request.ArtistProfileId);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // When the procedure rejects the plan, its own code and text are passed to the
                    // caller.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in updating donation details." };
            }
            return _Response;
        }

        /// <summary>
        /// To Get Donation Plan List
        /// </summary>
        /// <param name="ArtistId">Artist profile id</param>
        /// <returns>List of donation plans</returns>
        public CommonServiceResponse<List<DonationPlanViewModel>> GetDonationPlanList(Int64 ArtistId)
        {
            // Lists every donation plan of one artist profile. No user id reaches the procedure,
            // so the result depends only on ArtistId. CreateEditDonationDetail and
            // DeleteDonationPlanDetail both use it to report the state after a change.
            logger.Info("Data Access Layer: GetDonationPlanDetail function called.");
            CommonServiceResponse<List<DonationPlanViewModel>> _Response = new CommonServiceResponse<List<DonationPlanViewModel>>();

            try
            {
                List<DonationPlanViewModel> lstRetResult = new List<DonationPlanViewModel>();
                // An empty result set yields success with an empty list; error 112 appears only
                // when the call returns null.
                var result = _dbContext.USP_GetDonationList(ArtistId);

                if (result != null)
                {
                    // Each row maps to a fresh DonationPlanViewModel; only the six plan fields are
                    // filled, and ArtistProfileId stays unset.
                    foreach (var item in result)
                    {
                        DonationPlanViewModel _resModel = new DonationPlanViewModel();
                        _resModel.DonationPlanId = item.DonationPlanId;
                        _resModel.Title = item.Title;
                        _resModel.Description = item.Description;
                        _resModel.LutePerMonth = item.LutePerMonth;
                        _resModel.MinMonthSupport = item.MinMonthSupport;
                        // The (Single) cast narrows the amount to single precision, roughly seven
                        // significant digits.
                        _resModel.AmountPerMonth = (Single)item.AmountPerMonth;

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new List<DonationPlanViewModel>();
                    _Response.Result_value = lstRetResult;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 112, ErrorText = "Donation detail not found." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting details." };
            }
            return _Response;
        }
        /// <summary>
        /// To Get Donation Plan Detail
        /// </summary>
        /// <param name="DonationId">Donation plan id</param>
        /// <returns>Donation plan</returns>
        public CommonServiceResponse<DonationPlanViewModel> GetDonationPlanDetail(Int64 DonationId)
        {
            // Reads one plan by its id with the same field mapping as GetDonationPlanList; only
            // the first returned row is used, and no row gives error 112.
            logger.Info("Data Access Layer: GetDonationPlanDetail function called.");
            CommonServiceResponse<DonationPlanViewModel> _Response = new CommonServiceResponse<DonationPlanViewModel>();

            try
            {
                // FirstOrDefault ends the read after at most one row, so duplicates with the same
                // id cannot reach the response.
                var result = _dbContext.USP_GetDonationDetail(DonationId).FirstOrDefault();

                if (result != null)
                {
                    DonationPlanViewModel _resModel = new DonationPlanViewModel();

                    _resModel.DonationPlanId = result.DonationPlanId;
                    _resModel.Title = result.Title;
                    _resModel.Description = result.Description;
                    _resModel.LutePerMonth = result.LutePerMonth;
                    _resModel.MinMonthSupport = result.MinMonthSupport;
                    // The same single-precision narrowing as in the list method applies to the
                    // amount.
                    _resModel.AmountPerMonth = (Single)result.AmountPerMonth;

                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = _resModel;
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 112, ErrorText = "Donation detail not found." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting details." };
            }
            return _Response;
        }

        /// <summary>
        /// To Delete Donation Plan Detail
        /// </summary>
        /// <param name="_Request">Contains model for donation id and artist profile id</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<List<DonationPlanViewModel>> DeleteDonationPlanDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            // Expects ModuleId to carry the donation plan id and SubModuleId the artist profile
            // id. The first goes to the delete procedure; the second is used only to reload the
            // remaining plans.
            logger.Info("Data Access Layer: DeleteDonationPlanDetail function called.");
            CommonServiceResponse<List<DonationPlanViewModel>> _Response = new CommonServiceResponse<List<DonationPlanViewModel>>();

            try
            {
                // Result is declared Int32 here, unlike the Int64 outputs of most write methods,
                // and is read with Convert.ToInt32 to match.
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int32));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // Only the plan id and UserId reach the procedure; the artist profile id is not
                // checked against the plan here.
                _dbContext.USP_DeleteDonationDetail(_Request.ModuleId, UserId, Result, ErrorCode, ErrorText);

                // For example, Result 1 with SubModuleId 8 returns the plan list of profile 8. The
                // returned list is for whatever profile SubModuleId names, with no check that this
                // profile owned the deleted plan.
                if (Convert.ToInt32(Result.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully deleted, get remaining plans.
                    _Response = this.GetDonationPlanList(_Request.SubModuleId);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in deleting donation plan." };
            }
            return _Response;
        }

        #endregion

        #region "Patronage"

        /// <summary>
        /// To Get Find Artist List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetFindArtistList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            // Returns one page of artists matching the skills and search text in _Request.Filter.
            // The page index comes from the request, while page size and total count come back
            // from the procedure as output parameters.
            logger.Info("Data Access Layer: GetFindArtistList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>>();

            try
            {
                List<ArtistProfileViewModel> lstRetResult = new List<ArtistProfileViewModel>();
                // PageSize is an output, not an input: the procedure decides how many rows make a
                // page and reports that number.
                var PageSize = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(Int32));
                var TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(Int32));
                // _Request.Filter is dereferenced here, so a request without a Filter throws
                // NullReferenceException and ends as error 101. The two decimal arguments are
                // always passed as zero by this method.
                var result = _dbContext.USP_GetFindArtistList(UserId, _Request.Filter.Skills, _Request.Filter.SearchText, default(decimal), default(decimal), _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    // The rows are fully read by this loop before the output parameters are
                    // inspected. Entity Framework fills the output parameters of a
                    // result-returning procedure only after its results have been consumed, so
                    // reading PageSize or TotalRecords earlier would not yield the procedure's
                    // values.
                    foreach (var item in result)
                    {
                        ArtistProfileViewModel _resModel = new ArtistProfileViewModel();
                        _resModel.ArtistProfileId = item.ArtistId;
                        _resModel.UserId = item.UserId;
                        _resModel.UserName = item.UserName;
                        _resModel.Title = item.Title;
                        _resModel.MyStatus = item.MyStatus;
                        _resModel.ProfileHeader = item.ProfileHeader;
                        _resModel.ProfileDetail = item.ProfileDetail;
                        // Get Profile Banner URL
                        if (item.BannerMediaUrl == (int)MediaType.Image)
                        {
                            _resModel.BannerMediaType = MediaType.Image;
                        }
                        else if (item.BannerMediaUrl == (int)MediaType.Video)
                        {
                            _resModel.BannerMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.IntroductionMediaType == (int)MediaType.Image)
                        {
                            _resModel.IntroductionMediaType = MediaType.Image;
                        }
                        else if (item.IntroductionMediaType == (int)MediaType.Video)
                        {
                            _resModel.IntroductionMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.ProfileMediaType == (int)MediaType.Image)
                        {
                            _resModel.TypeOfMedia = MediaType.Image;
                        }
                        else if (item.ProfileMediaType == (int)MediaType.Video)
                        {
                            _resModel.TypeOfMedia = MediaType.Video;
                        }

                        if (Convert.ToInt32(item.EnableMessages) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableMessage = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableMessage = (int)LookupValues.ZERO;
                        }

                        if (Convert.ToInt32(item.EnableDonation) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableDonation = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableDonation = (int)LookupValues.ZERO;
                        }

                        _resModel.Skills = item.Skills;
                        // Donation Plans
                        if (!string.IsNullOrEmpty(item.DonationPlans))
                        {
                            _resModel.DonationPlans = GenericSerializer.XMLDeserializer<List<DonationPlanViewModel>>(item.DonationPlans);
                        }
                        _resModel.ProfileBannerURL = item.BannerUrl;
                        _resModel.ProfilePicURL = item.ProfilePicURL;
                        _resModel.IntroductionMediaURL = item.IntroductionUrl;
                        _resModel.FeedCount = item.FeedCount;
                        // Unlike PatronageMyBandList, Published is not mapped here, so it keeps
                        // its default in search results.
                        _resModel.MessageWindowId = Convert.ToInt64(item.MessageWindowId);

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new CommonPagingResultContainer<List<ArtistProfileViewModel>>();
                    // The page index is echoed from the request, not taken from the procedure.
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = lstRetResult;
                    // For example, PageSize 20 with TotalRecords 45 lets the caller work out three
                    // pages: 45 divided by 20, rounded up.
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return _Response;
        }
        /// <summary>
        /// To Get My Artist List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetMyArtistList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            // Same paging contract and row mapping as GetFindArtistList, backed by a different
            // procedure. The filter's skills and search text and the two zero decimals are passed
            // in the same positions.
            logger.Info("Data Access Layer: GetMyArtistList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>>();

            try
            {
                List<ArtistProfileViewModel> lstRetResult = new List<ArtistProfileViewModel>();
                var PageSize = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(Int32));
                var TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(Int32));
                // The artist row mapping is repeated in PatronageMyBandList, GetFindArtistList,
                // this method and GetRecentArtistList, so a new column must be mapped in each one
                // for the lists to stay alike.
                var result = _dbContext.USP_GetMyArtistList(UserId, _Request.Filter.Skills, _Request.Filter.SearchText, default(decimal), default(decimal), _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (var item in result)
                    {
                        ArtistProfileViewModel _resModel = new ArtistProfileViewModel();
                        _resModel.ArtistProfileId = item.ArtistId;
                        _resModel.UserId = item.UserId;
                        _resModel.UserName = item.UserName;
                        _resModel.Title = item.Title;
                        _resModel.MyStatus = item.MyStatus;
                        _resModel.ProfileHeader = item.ProfileHeader;
                        _resModel.ProfileDetail = item.ProfileDetail;
                        // Get Profile Banner URL
                        if (item.BannerMediaUrl == (int)MediaType.Image)
                        {
                            _resModel.BannerMediaType = MediaType.Image;
                        }
                        else if (item.BannerMediaUrl == (int)MediaType.Video)
                        {
                            _resModel.BannerMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.IntroductionMediaType == (int)MediaType.Image)
                        {
                            _resModel.IntroductionMediaType = MediaType.Image;
                        }
                        else if (item.IntroductionMediaType == (int)MediaType.Video)
                        {
                            _resModel.IntroductionMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.ProfileMediaType == (int)MediaType.Image)
                        {
                            _resModel.TypeOfMedia = MediaType.Image;
                        }
                        else if (item.ProfileMediaType == (int)MediaType.Video)
                        {
                            _resModel.TypeOfMedia = MediaType.Video;
                        }

                        if (Convert.ToInt32(item.EnableMessages) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableMessage = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableMessage = (int)LookupValues.ZERO;
                        }

                        if (Convert.ToInt32(item.EnableDonation) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableDonation = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableDonation = (int)LookupValues.ZERO;
                        }

                        _resModel.Skills = item.Skills;
                        // Donation Plans
                        if (!string.IsNullOrEmpty(item.DonationPlans))
                        {
                            _resModel.DonationPlans = GenericSerializer.XMLDeserializer<List<DonationPlanViewModel>>(item.DonationPlans);
                        }
                        _resModel.ProfileBannerURL = item.BannerUrl;
                        _resModel.ProfilePicURL = item.ProfilePicURL;
                        _resModel.IntroductionMediaURL = item.IntroductionUrl;
                        _resModel.FeedCount = item.FeedCount;
                        _resModel.MessageWindowId = Convert.ToInt64(item.MessageWindowId);

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new CommonPagingResultContainer<List<ArtistProfileViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = lstRetResult;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return _Response;
        }

        /// <summary>
        /// To Get Patron List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> GetPatronList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            // Lists patrons one page at a time, filtered by search text and by the filter's
            // SubModuleId. Each row becomes a PatronViewModel carrying follow and donation state,
            // plus a per-patron donation list parsed from XML.
            logger.Info("Data Access Layer: GetPatronList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<PatronViewModel>>>();

            try
            {
                List<PatronViewModel> lstRetResult = new List<PatronViewModel>();
                var PageSize = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(Int32));
                var TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(Int32));
                // The filter's SubModuleId sits between the search text and the page index; its
                // ModuleId and Skills are not used by this method.
                var result = _dbContext.USP_GetPatronageList(UserId, _Request.Filter.SearchText,_Request.Filter.SubModuleId, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (var item in result)
                    {
                        PatronViewModel _resModel = new PatronViewModel();
                        _resModel.ArtistId = item.ArtistId;
                        _resModel.UserId = item.UserId;
                        _resModel.UserName = item.UserName;
                        _resModel.DonateToBandTitle = item.DonateToBandTitle;
                        // Make Profile Media Type
                        if (item.ProfileMediaType == (int)MediaType.Image)
                        {
                            _resModel.TypeOfMedia = MediaType.Image;
                        }
                        else if (item.ProfileMediaType == (int)MediaType.Video)
                        {
                            _resModel.TypeOfMedia = MediaType.Video;
                        }
                        _resModel.ProfilePicURL = item.ProfilePicURL;
                        _resModel.Skills = item.Skills;
                        // FollowDate maps to FollowingDate. The dates and the IsFollowing and
                        // IsPatronage flags copy across without conversion, so their types must
                        // match the view model's.
                        _resModel.FollowingDate = item.FollowDate;
                        _resModel.LastDonateDate = item.LastDonateDate;
                        _resModel.IsFollowing = item.IsFollowing;
                        _resModel.IsPatronage = item.IsPatronage;
                        _resModel.MessageWindowId = Convert.ToInt64(item.MessageWindowId);
                        // Donation list of patron for artist
                        if (!string.IsNullOrEmpty(item.DonationDetails))
                        {
                            // The DonationDetails XML becomes a list of PatronDonationViewModel;
                            // an empty column leaves DonationList at its default.
                            _resModel.DonationList = GenericSerializer.XMLDeserializer<List<PatronDonationViewModel>>(item.DonationDetails);
                        }

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new CommonPagingResultContainer<List<PatronViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = lstRetResult;
                    // As in the other paged readers, the outputs are read only after the foreach
                    // has consumed every row.
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return _Response;
        }

        /// <summary>
        /// To Get Recently Visited Artist List
        /// </summary>
        /// <param name="_Request"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> GetRecentArtistList(CommonPagingFilterRequest<Int64> _Request, Int64 UserId)
        {
            // The request's Filter value is never read: only UserId and PageIndex reach the
            // procedure, which also reports page size and total count.
            logger.Info("Data Access Layer: GetRecentArtistList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<ArtistProfileViewModel>>>();

            try
            {
                List<ArtistProfileViewModel> lstRetResult = new List<ArtistProfileViewModel>();
                var PageSize = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(Int32));
                var TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(Int32));
                // No filter text or skills are passed, so this list cannot be narrowed by search;
                // paging is the only control the caller has.
                var result = _dbContext.USP_GetRecentArtistList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                if (result != null)
                {
                    foreach (var item in result)
                    {
                        ArtistProfileViewModel _resModel = new ArtistProfileViewModel();
                        _resModel.ArtistProfileId = item.ArtistId;
                        _resModel.UserId = item.UserId;
                        _resModel.UserName = item.UserName;
                        _resModel.Title = item.Title;
                        _resModel.MyStatus = item.MyStatus;
                        _resModel.ProfileHeader = item.ProfileHeader;
                        _resModel.ProfileDetail = item.ProfileDetail;
                        // Get Profile Banner URL
                        if (item.BannerMediaUrl == (int)MediaType.Image)
                        {
                            _resModel.BannerMediaType = MediaType.Image;
                        }
                        else if (item.BannerMediaUrl == (int)MediaType.Video)
                        {
                            _resModel.BannerMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.IntroductionMediaType == (int)MediaType.Image)
                        {
                            _resModel.IntroductionMediaType = MediaType.Image;
                        }
                        else if (item.IntroductionMediaType == (int)MediaType.Video)
                        {
                            _resModel.IntroductionMediaType = MediaType.Video;
                        }
                        // Check If it's an image or video
                        if (item.ProfileMediaType == (int)MediaType.Image)
                        {
                            _resModel.TypeOfMedia = MediaType.Image;
                        }
                        else if (item.ProfileMediaType == (int)MediaType.Video)
                        {
                            _resModel.TypeOfMedia = MediaType.Video;
                        }

                        if (Convert.ToInt32(item.EnableMessages) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableMessage = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableMessage = (int)LookupValues.ZERO;
                        }

                        if (Convert.ToInt32(item.EnableDonation) == (int)LookupValues.ONE)
                        {
                            _resModel.EnableDonation = (int)LookupValues.ONE;
                        }
                        else
                        {
                            _resModel.EnableDonation = (int)LookupValues.ZERO;
                        }

                        _resModel.Skills = item.Skills;
                        // Donation Plans
                        if (!string.IsNullOrEmpty(item.DonationPlans))
                        {
                            _resModel.DonationPlans = GenericSerializer.XMLDeserializer<List<DonationPlanViewModel>>(item.DonationPlans);
                        }
                        _resModel.ProfileBannerURL = item.BannerUrl;
                        _resModel.ProfilePicURL = item.ProfilePicURL;
                        _resModel.IntroductionMediaURL = item.IntroductionUrl;
                        _resModel.FeedCount = item.FeedCount;
                        _resModel.MessageWindowId = Convert.ToInt64(item.MessageWindowId);

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new CommonPagingResultContainer<List<ArtistProfileViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = lstRetResult;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting artist list." };
            }
            return _Response;
        }

        /// <summary>
        /// To Get User Message Window
        /// </summary>
        /// <param name="_Request">Contains model for pagination and artistprofileid</param>
        /// <param name="UserId">Logged in userid</param>
        /// <returns>List of Topics</returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> GetUserMessageWindowList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            // Pages through message-window topics for UserId, narrowed by the filter's ModuleId,
            // SubModuleId and search text. Each row is mapped to an AdvancedTopicViewModel with
            // media, counts, owner and latest comments.
            logger.Info("Data Access Layer: GetUserMessageWindowList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedTopicViewModel>>>();

            try
            {
                List<AdvancedTopicViewModel> lstRetResult = new List<AdvancedTopicViewModel>();
                var PageSize = new System.Data.Entity.Core.Objects.ObjectParameter("PageSize", typeof(Int32));
                var TotalRecords = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecords", typeof(Int32));
                // All three filter fields are dereferenced here, so a request without a Filter
                // fails with error 101.
                var result = _dbContext.USP_GetMessageWindowList(UserId, _Request.Filter.ModuleId, _Request.Filter.SubModuleId, _Request.Filter.SearchText, _Request.PageIndex, PageSize, TotalRecords);
                if (result != null)
                {
                    foreach (var item in result)
                    {
                        AdvancedTopicViewModel _resModel = new AdvancedTopicViewModel();
                        // TopicId and UserId go through Convert.ToInt64, and the counts through
                        // Convert.ToInt32, so a null value in those columns becomes 0.
                        _resModel.TopicId = Convert.ToInt64(item.TopicId);
                        _resModel.Title = item.TopicTitle;
                        _resModel.Detail = item.TopicDescription;
                        // Check If it's an image or video
                        if (item.MediaType == (int)MediaType.Image)
                        {
                            _resModel.TopicMediaType = MediaType.Image;
                        }
                        else if (item.MediaType == (int)MediaType.Video)
                        {
                            _resModel.TopicMediaType = MediaType.Video;
                        }
                        _resModel.ImageURL = Convert.ToString(item.ImageURL);
                        _resModel.ImageURL_T = Convert.ToString(item.ImageURL_T);
                        _resModel.ImageURL_S = Convert.ToString(item.ImageURL_S);
                        _resModel.ViewCount = Convert.ToInt32(item.ViewCount);
                        _resModel.UnReadCommentCount = Convert.ToInt32(item.UnReadCommentCount);
                        // CreatedDate is cast to int only when present; a null leaves the model's
                        // default in place.
                        if (item.CreatedDate != null)
                        {
                            _resModel.CreatedDate = (int)item.CreatedDate;
                        }
                        // When present, Publish is converted with Convert.ToInt32, so true becomes
                        // 1; a null is set to ZERO explicitly.
                        if(item.Publish != null)
                        {
                            _resModel.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            _resModel.Publish = (int)LookupValues.ZERO;
                        }
                        
                        _resModel.UserId = Convert.ToInt64(item.UserId);
                        _resModel.OwnerPicURL = item.ProfilePicURL;
                        _resModel.OwnerName = item.OwnerName;
                        // Latest comments
                        if (!string.IsNullOrEmpty(item.LatestComment))
                        {
                            // The LatestComment XML column becomes a list of
                            // TopicCommentViewModel; an empty column leaves LatestComment at its
                            // default.
                            _resModel.LatestComment = GenericSerializer.XMLDeserializer<List<TopicCommentViewModel>>(item.LatestComment);
                        }

                        lstRetResult.Add(_resModel);
                    }
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = new CommonPagingResultContainer<List<AdvancedTopicViewModel>>();
                    _Response.Result_value.PageIndex = _Request.PageIndex;
                    _Response.Result_value.SearchResult = lstRetResult;
                    _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = 111, ErrorText = "Error in fetching data." };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in getting list." };
            }

            return _Response;
        }

        /// <summary>
        /// To Book Donation
        /// </summary>
        /// <param name="_Request">Contains model for donation</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<string> AddDonationSubscription(BookArtistDonationViewModel _Request, Int64 UserId)
        {
            // Books a donation for the module named in _Request, passing its kind, id, note, start
            // and end dates. The Result output is returned as text.
            logger.Info("Data Access Layer: AddDonationSubscription function called.");
            CommonServiceResponse<string> _Response = new CommonServiceResponse<string>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // The Module enum is cast to its numeric value; the dates and the IsEndDateEntered
                // flag pass through unchanged.
                _dbContext.USP_Book_Donation(UserId, (int)_Request.Module, _Request.ModuleId, _Request.BookingNote,
                    _Request.StartDate, _Request.EndDate, _Request.IsEndDateEntered,
                    Result, ErrorCode, ErrorText);

                // Result is declared Int64 but tested with Convert.ToInt32. An output above
                // Int32.MaxValue, such as 3000000000, raises OverflowException and ends in error
                // 101 even though the booking call completed.
                if (Convert.ToInt32(Result.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    // For example, an output of 1057 is returned as the string 1057.
                    _Response.Result_value = Convert.ToString(Result.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in saving details." };
            }
            return _Response;
        }

        /// <summary>
        /// To Send Band Member Request
        /// </summary>
        /// <param name="_Request">Contains model for send request to band member</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<Int64> SendBandMemberConnectRequest(ArtistBandMemberViewModel _Request, Int64 UserId)
        {
            // Records a request from UserId to be listed as a member of band ArtistId, with
            // skills, description and BandMemberSince. A Result output above zero is returned as
            // Result_value.
            logger.Info("Data Access Layer: SendBandMemberConnectRequest function called.");
            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // Argument order follows the procedure signature: user, band, skills, description,
                // member-since value, then the three outputs.
                _dbContext.USP_CreateBandMemberRequest(UserId, _Request.ArtistId, _Request.Skills, _Request.Description,
                    _Request.BandMemberSince, Result, ErrorCode, ErrorText);

                // Read as Int64 both for the test and for the returned value, so large outputs are
                // kept intact.
                if (Convert.ToInt64(Result.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = Convert.ToInt64(Result.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in saving details." };
            }
            return _Response;
        }

        /// <summary>
        /// To Send Response
        /// </summary>
        /// <param name="_Request">Contains model for send response to band member</param>
        /// <param name="UserId">Logged in user</param>
        /// <returns></returns>
        public CommonServiceResponse<Int64> SendResponseToMemberConnectRequest(ArtistBandMemberViewModel _Request, Int64 UserId)
        {
            // Answers the band member request identified by _Request.Id for band ArtistId with
            // _Request.Status. It shares ArtistBandMemberViewModel with the request method but
            // reads only ArtistId, Id and Status.
            logger.Info("Data Access Layer: SendResponseToMemberConnectRequest function called.");
            CommonServiceResponse<Int64> _Response = new CommonServiceResponse<Int64>();

            try
            {
                var Result = new System.Data.Entity.Core.Objects.ObjectParameter("Result", typeof(Int64));
                var ErrorCode = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorCode", typeof(int));
                var ErrorText = new System.Data.Entity.Core.Objects.ObjectParameter("ErrorText", typeof(string));

                // The Status value is passed as-is; which numbers mean accept or reject is decided
                // by the procedure.
                _dbContext.USP_ResponseToBandMemberRequest(UserId, _Request.ArtistId, _Request.Id, _Request.Status, Result, ErrorCode, ErrorText);

                // A Result above zero is returned unchanged as Result_value.
                if (Convert.ToInt64(Result.Value) > (int)LookupValues.ZERO)
                {
                    // Successfully done.
                    _Response.Result = (int)LookupValues.ONE;
                    _Response.Result_value = Convert.ToInt64(Result.Value);
                }
                else
                {
                    _Response.Result = (int)LookupValues.ZERO;
                    // A Result of zero or less passes the procedure's own ErrorCode and ErrorText
                    // to the caller.
                    _Response.Error_value = new CommonCustomError() { ErrorCode = Convert.ToInt32(ErrorCode.Value), ErrorText = Convert.ToString(ErrorText.Value) };
                }
            }
            catch (Exception exDetailed)
            {
                logger.Error(exDetailed);
                // Failed
                _Response.Result = (int)LookupValues.ZERO;
                _Response.Error_value = new CommonCustomError() { ErrorCode = 101, ErrorText = "Error in saving details." };
            }
            return _Response;
        }

        #endregion
    }
}
