/*
 * Turns the results of learning-feature stored procedures into view models: categories, teachers,
 * lessons with their series, private lesson requests, tasks and series join requests. Read methods
 * enumerate a result or take its first row, map most nullable columns through Convert calls that
 * give 0 or false for null, and deserialize XML columns with GenericSerializer. Write methods
 * serialize list inputs to UTF-16 XML, call the procedure with ObjectParameter outputs, and treat
 * a positive Result or new id as success, else passing on the procedure's ErrorCode and ErrorText.
 * Paged methods read PageSize and TotalRecords after enumeration. No call depends on another
 * having run first.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using PrivoRo.Models.Media;
using PrivoRo.Models.Rating;
using PrivoRo.Models.User;
using PrivoRo.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace PrivoRo.DataAccessLayer.Learn
{
    /// <summary>
    /// Data access for learning features. Each public method calls one stored procedure through the
    /// context created in the constructor and wraps the outcome in a CommonServiceResponse.
    /// Exceptions never leave a method: they are logged and turned into an error response, mostly
    /// with code 101.
    /// </summary>
    public class LearnDAL
    {
        #region Properties
        /// <summary>
        /// One context per instance, created in the constructor and used by every call for the life
        /// of this object.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so every instance writes through one logger. Each public method logs one Info
        /// line on entry and, in its catch block, the caught exception before or after filling the
        /// error response; the order inside the catch does not change what the caller receives.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Constructor
        /// <summary>
        /// Takes no arguments and needs no other setup: once constructed, any public method can be
        /// called in any order, and each one issues its own procedure call through the context
        /// created here.
        /// </summary>
        public LearnDAL()
        {
            // This is the only assignment of _dbContext in the class, so every method below works
            // through this one context for the whole life of the instance, and repeated calls on
            // one instance share it.
            _dbContext = new PrivoRoEntities();
        }
        #endregion

        #region Public Methods
        /// <summary>
        ///  Data Access Layer method to Get details of Learn Category and SubCategory
        /// </summary>       
        public CommonServiceResponse<List<LearnCategoryViewModel>> GetLearnCategorySubCategoryList()
        {
            logger.Info("Data Access Layer: GetLearnCategorySubCategoryList function called.");
            // Result and Result_value stay at their defaults until one of the branches below sets
            // them; every path through the method, including the catch, sets Result before the
            // single return at the end.
            var _Response = new CommonServiceResponse<List<LearnCategoryViewModel>>();
            try
            {
                // A null result gives error 101. An empty result gives success with an empty list.
                ObjectResult<USP_GetLearnCategorySubCategory_Result> _Result = _dbContext.USP_GetLearnCategorySubCategory();    
               
                // Filled in procedure row order with one category per row. Nothing merges rows
                // here, so two rows carrying the same Id would become two separate categories in
                // the returned list.
                List<LearnCategoryViewModel> _CategoryViewModelList = new List<LearnCategoryViewModel>();
                if (_Result!=null)
                {
                    // An ObjectResult can be enumerated only once, so all rows are read in this
                    // single pass; enumerating _Result a second time anywhere else in the method
                    // would throw.
                    foreach (USP_GetLearnCategorySubCategory_Result CategoryDetail in _Result)
                    {
                        LearnCategoryViewModel _CategoryViewModel = new LearnCategoryViewModel();
                        // The row's Id column becomes CategoryId, and the sub categories of that
                        // category come from the same row's XML column rather than from additional
                        // rows.
                        _CategoryViewModel.CategoryId = CategoryDetail.Id;
                        _CategoryViewModel.CategoryName = CategoryDetail.CategoryName;
                        _CategoryViewModel.IconURL = Convert.ToString(CategoryDetail.IconURL);

                        #region Deserilize category data and assign to object
                        // A malformed XML string throws inside the loop, so the whole call fails
                        // with error 101 rather than skipping one category.
                        if (!string.IsNullOrEmpty(CategoryDetail.SubCategories))
                            _CategoryViewModel.SubCategories = GenericSerializer.XMLDeserializer<List<LearnSubCategoryViewModel>>(Convert.ToString(CategoryDetail.SubCategories));
                        #endregion

                        // A category is added only after its sub category XML has been
                        // deserialized, so the list never holds a half-built category; a throw
                        // above skips the Add and jumps to the catch.
                        _CategoryViewModelList.Add(_CategoryViewModel);
                    }

                    // Reached only after the loop ends without an exception, so a failing row
                    // leaves Result_value unset and the catch below reports the error instead of a
                    // partial list.
                    _Response.Result = ResultType.Success;
                    // The empty list made here is replaced at once by the filled list on the next
                    // line.
                    _Response.Result_value = new List<LearnCategoryViewModel>();
                    _Response.Result_value = _CategoryViewModelList;
                }
                else
                {
                    // Taken only when the procedure call hands back null instead of a result
                    // object; an empty but non-null result goes through the success path above.
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching learn category and sub category." };
                }
            }
            catch (Exception e)
            {
                // Same code 101 and same text as the null-result branch, so the caller cannot tell
                // the two apart; only the logged exception distinguishes them.
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in fetching learn category and sub category." };
                logger.Error(e);
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Last Visit Teacher associated with module
        /// </summary>       
        public CommonServiceResponse<FindTeacherViewModel> GetLastVisitTeacherDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetLastVisitTeacherDetail function called.");
            var _Response = new CommonServiceResponse<FindTeacherViewModel>();
            try
            {
                // Only the first row is used. Any further rows are ignored.
                USP_GetLastVisitTeacherDetail_Result Item = _dbContext.USP_GetLastVisitTeacherDetail(UserId, _Request.ModuleId).FirstOrDefault();
                // Built before the row checks but handed out only in the success branch; both
                // not-found branches below leave Result_value at its default.
                var _TeacherProfileViewModel = new FindTeacherViewModel();
                if (Item != null)
                {
                    // A row can come back with a non-positive profile id. It is treated the same
                    // as no row at all.
                    if (Item.TeacherProfileId > 0)
                    {
                        #region Teacher Profile Detail
                        // Fields are copied only after the profile id check has passed, so a
                        // not-found response never carries partial teacher data.
                        _TeacherProfileViewModel.TeacherProfileId = Item.TeacherProfileId;
                        _TeacherProfileViewModel.UserId = Item.UserId;
                        _TeacherProfileViewModel.TeacherName = Item.TeacherName;
                        _TeacherProfileViewModel.Brief = Item.Description;
                        _TeacherProfileViewModel.TeachingSince = Item.TeachingSince;
                        // ExpertiseTypeId goes through Convert.ToInt32, so a null column arrives
                        // as 0 rather than throwing.
                        _TeacherProfileViewModel.ExpertiseId = Convert.ToInt32(Item.ExpertiseTypeId);
                        // EmailDetail is built only for a non-null, non-zero contact id.
                        // ContactEmailId below is still set, as 0 for null.
                        if (Item.ContactEmailId != null && Item.ContactEmailId != 0)
                        {
                            // Pairs the contact id with the address from the same row: a
                            // ContactEmailId of 42 gives EmailAddressID 42 together with that
                            // row's EmailAddress text.
                            _TeacherProfileViewModel.EmailDetail = new UserEmailIdViewModel
                            {
                                EmailAddress = Item.EmailAddress,
                                EmailAddressID = Convert.ToInt64(Item.ContactEmailId)
                            };
                        }
                        // Same rule as the email block above: a null or 0 ContactPhoneId leaves
                        // PhoneDetail at whatever default the model gives it, and only a real id
                        // builds the phone object.
                        if (Item.ContactPhoneId != null && Item.ContactPhoneId != 0)
                        {
                            _TeacherProfileViewModel.PhoneDetail = new UserPhoneViewModel
                            {
                                PhoneNumber = Item.PhoneNo,
                                PhoneID = Convert.ToInt64(Item.ContactPhoneId)
                            };
                        }
                        // Convert.ToInt64 on a null nullable gives 0, so a missing contact comes
                        // out as 0 here, not null.
                        _TeacherProfileViewModel.ContactEmailId = Convert.ToInt64(Item.ContactEmailId);
                        _TeacherProfileViewModel.ContactPhoneId = Convert.ToInt64(Item.ContactPhoneId);
                        // A null OpenForPrivateLesson counts as not open.
                        if (Item.OpenForPrivateLesson == true)
                            _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.True;
                        else
                            _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.False;
                        // Skills arrive as one XML list. A null or empty column leaves Skills at
                        // the model default, while malformed XML throws and turns the whole call
                        // into error 101 rather than a profile without skills.
                        if (!string.IsNullOrEmpty(Item.Skills))
                            _TeacherProfileViewModel.Skills = GenericSerializer.XMLDeserializer<List<TeacherSkillViewModel>>(Item.Skills);
                        _TeacherProfileViewModel.ProfilePicURL = Convert.ToString(Item.ProfilePicURL);
                        _TeacherProfileViewModel.ProfilePicURL_T = Convert.ToString(Item.ProfileImageURL_T);
                        #endregion
                        // ActiveLessonCount goes through Convert.ToInt32, so a null count arrives
                        // as 0.
                        _TeacherProfileViewModel.ActiveLessonCount = Convert.ToInt32(Item.ActiveLessonCount);

                        #region Teacher Location Detail
                        // Locations are deserialized the same way as Skills: an empty column
                        // leaves the model default and malformed XML ends the call with error 101.
                        if (!string.IsNullOrEmpty(Item.Locations))
                            _TeacherProfileViewModel.Locations = GenericSerializer.XMLDeserializer<List<TeacherLocationViewModel>>(Item.Locations);                        
                        #endregion

                        // AvgRating is copied without any conversion, unlike the other numeric
                        // fields in this method, so it keeps exactly the value the row supplies.
                        _TeacherProfileViewModel.AvgRating = Item.AvgRating;
                        // Convert.ToSingle maps a null distance to 0. The list method below casts
                        // directly instead, and that cast throws on null.
                        _TeacherProfileViewModel.Distance = (float)Convert.ToSingle(Item.Distance);

                        #region Response
                        // Success is set only on this path, which needs both a returned row and a
                        // TeacherProfileId above 0.
                        _Response.Result = ResultType.Success;
                        _Response.Result_value = _TeacherProfileViewModel;
                        #endregion
                    }
                    else
                    {
                        // Not found is reported with code 112, which keeps it distinct from code
                        // 101, the code every exception in this method produces.
                        _Response.Result = ResultType.Error;
                        _Response.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                    }
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                }
            }
            catch (Exception e)
            {
                // Any exception above lands here, whether from the procedure call, a bad XML
                // column or a conversion; the teacher model built so far is dropped and not
                // returned.
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting teacher detail." };
            }
            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Teacher
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>> GetFindTeacherList(CommonPagingFilterRequest<FindTeacherFilterViewModel> _Request, long UserId)
        {
            // The Info text names the procedure rather than the method, so searches in the log
            // need that name.
            logger.Info("Data Access Layer: USP_GetFindTeacherList function called.");
            var _Response = new CommonServiceResponse<CommonPagingResultContainer<List<FindTeacherViewModel>>>();
            try
            {
                // PageSize is an output parameter. The page length is decided by the procedure,
                // not by the caller.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                // Also an output parameter; like PageSize it is read only at the end of the
                // method, after the rows have been enumerated.
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Filter and Filter.Location are dereferenced without checks. If either is null,
                // the call ends in the catch with error 101.
                ObjectResult<USP_GetFindTeacherList_Result> _Result = _dbContext.USP_GetFindTeacherList(UserId, _Request.Filter.CategoryId,
                                                                                                                _Request.Filter.SubCategoryId,
                                                                                                                _Request.Filter.Location.Latitude,
                                                                                                                _Request.Filter.Location.Longitude,
                                                                                                                _Request.PageIndex,
                                                                                                                PageSize,
                                                                                                                TotalRecords);
                // Teachers are appended in the order the procedure returns them; nothing here
                // sorts them or removes duplicates.
                List<FindTeacherViewModel> _TeacherProfileViewModelList = new List<FindTeacherViewModel>();
                // A null result still reaches the success block below, giving an empty page.
                if (_Result != null)
                {
                    // Each row is one teacher and becomes exactly one list entry; unlike
                    // GetTeacherLessonList, no grouping across rows takes place.
                    foreach (USP_GetFindTeacherList_Result Item in _Result)
                    {
                        var _TeacherProfileViewModel = new FindTeacherViewModel();
                        // Field mapping follows GetLastVisitTeacherDetail, but with no
                        // TeacherProfileId check, so rows are listed whatever their profile id.
                        _TeacherProfileViewModel.TeacherProfileId = Item.TeacherProfileId;
                        _TeacherProfileViewModel.UserId = Item.UserId;
                        _TeacherProfileViewModel.TeacherName = Item.TeacherName;
                        _TeacherProfileViewModel.Brief = Item.Description;
                        _TeacherProfileViewModel.TeachingSince = Item.TeachingSince;
                        _TeacherProfileViewModel.ExpertiseId = Convert.ToInt32(Item.ExpertiseTypeId);
                        // As in GetLastVisitTeacherDetail, EmailDetail is built only for a
                        // non-null, non-zero contact id; otherwise it stays at the model default.
                        if (Item.ContactEmailId != null && Item.ContactEmailId != 0)
                        {
                            _TeacherProfileViewModel.EmailDetail = new UserEmailIdViewModel
                            {
                                EmailAddress = Item.EmailAddress,
                                EmailAddressID = Convert.ToInt64(Item.ContactEmailId)
                            };
                        }
                        // The phone detail follows the same non-null, non-zero rule as the email
                        // detail above.
                        if (Item.ContactPhoneId != null && Item.ContactPhoneId != 0)
                        {
                            _TeacherProfileViewModel.PhoneDetail = new UserPhoneViewModel
                            {
                                PhoneNumber = Item.PhoneNo,
                                PhoneID = Convert.ToInt64(Item.ContactPhoneId)
                            };
                        }
                        // ContactEmailId and ContactPhoneId are always set here, as 0 when the
                        // column is null, whether or not the detail objects above were built.
                        _TeacherProfileViewModel.ContactEmailId = Convert.ToInt64(Item.ContactEmailId);
                        _TeacherProfileViewModel.ContactPhoneId = Convert.ToInt64(Item.ContactPhoneId);
                        // A null OpenForPrivateLesson does not equal true, so it takes the else
                        // branch and gives IsYesNo.False.
                        if (Item.OpenForPrivateLesson == true)
                            _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.True;
                        else
                            _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.False;
                        // Malformed Skills XML on any single row throws and discards the whole
                        // page, not just that one teacher.
                        if (!string.IsNullOrEmpty(Item.Skills))
                            _TeacherProfileViewModel.Skills = GenericSerializer.XMLDeserializer<List<TeacherSkillViewModel>>(Item.Skills);
                        _TeacherProfileViewModel.ProfilePicURL = Convert.ToString(Item.ProfilePicURL);
                        _TeacherProfileViewModel.ProfilePicURL_T = Convert.ToString(Item.ProfileImageURL_T);
                        _TeacherProfileViewModel.ActiveLessonCount = Convert.ToInt32(Item.ActiveLessonCount);

                        #region Teacher Location Detail
                        // Same Locations handling as the single-teacher method: an empty column
                        // leaves the model default and bad XML fails the page.
                        if (!string.IsNullOrEmpty(Item.Locations))
                            _TeacherProfileViewModel.Locations = GenericSerializer.XMLDeserializer<List<TeacherLocationViewModel>>(Item.Locations);
                        #endregion

                        _TeacherProfileViewModel.AvgRating = Item.AvgRating;
                        // A direct cast of a nullable to float throws when Distance is null. The
                        // whole page then fails with error 101.
                        _TeacherProfileViewModel.Distance = (float)Item.Distance;
                        _TeacherProfileViewModelList.Add(_TeacherProfileViewModel);
                    }
                }

                #region Response
                // Set only after every row converted without an exception, so a page is returned
                // whole or not at all; an empty page still counts as Success.
                _Response.Result = ResultType.Success;
                // A new container is created on each call, so nothing from an earlier call on this
                // instance can leak into the result.
                _Response.Result_value = new CommonPagingResultContainer<List<FindTeacherViewModel>>();
                _Response.Result_value.SearchResult = _TeacherProfileViewModelList;
                // PageIndex is echoed from the request; only the page length and the total come
                // from the procedure's outputs.
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // Output parameter values are filled only after the result reader has been fully
                // consumed, so these reads must stay after the foreach. Read earlier, they are
                // null, and Convert.ToInt32 turns that into 0.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from the call, from the direct casts or from XML deserialization all
                // end here, and the partly filled teacher list is discarded.
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting teacher list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get lesson list of Teacher
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetTeacherLessonList(CommonPagingFilterRequest<TeacherLessonsRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTeacherLessonList function called.");
            var _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            try
            {
                // PageSize and TotalRecords are outputs filled by the procedure and read only at
                // the end of the method, after the loop has consumed every row.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Sends the caller's UserId together with the filter's TeacherUserId and Type; a
                // null Filter throws a NullReferenceException here and the method returns error
                // 101.
                ObjectResult<USP_GetTeacherLessonsDetail_Result> _Result = _dbContext.USP_GetTeacherLessonsDetail(UserId, _Request.Filter.TeacherUserId, _Request.Filter.Type, _Request.PageIndex, PageSize, TotalRecords);

                // Holds one entry per distinct positive LessonId, and each entry collects the
                // series of every row that shares that id.
                List<AdvancedLessonViewModel> LessonList = new List<AdvancedLessonViewModel>();
                if (_Result != null)
                {
                    // IsAdd is true when this row starts a lesson not seen yet, and false when the
                    // row adds another series to a lesson already in LessonList.
                    bool IsAdd = false;
                    // Each row describes one series plus its lesson. Rows (lesson 5, series 1),
                    // (lesson 9, series 3), (lesson 5, series 2) give lesson 5 with series 1 and
                    // 2, followed by lesson 9 with series 3.
                    foreach (USP_GetTeacherLessonsDetail_Result item in _Result)
                    {
                        // Writes a fixed marker string at Info level; the numbered markers in this
                        // loop repeat on every row, so a single page produces many log entries.
                        logger.Info("1");
                        var _AdvancedLessonViewModel = new AdvancedLessonViewModel();
                        // With an empty list there is nothing to search, so the else branch makes
                        // the first row always start a new lesson.
                        if (LessonList.Count > 0)
                        {
                            // The lookup scans LessonList on every row, so rows of the same lesson
                            // need not be adjacent. Cost grows with rows times distinct lessons.
                            _AdvancedLessonViewModel = LessonList.Where(l => l.LessonId == item.LessonId).Select(l => l).FirstOrDefault();
                            // A found lesson with LessonId 0 or less is treated as new, so rows
                            // whose LessonId is null (converted to 0) each start a separate
                            // lesson.
                            if (_AdvancedLessonViewModel != null && _AdvancedLessonViewModel.LessonId > 0)
                                IsAdd = false;
                            else
                                IsAdd = true;
                        }
                        else
                        {
                            IsAdd = true;
                        }
                        // Lesson-level fields are taken only from the first row of each lesson;
                        // later rows with the same LessonId have their lesson columns ignored.
                        if (IsAdd)
                        {
                            logger.Info("2");
                            // Replaces the null left by a failed lookup. SeriesList is created
                            // only here, so the Add below always targets a list made for this
                            // lesson.
                            _AdvancedLessonViewModel = new AdvancedLessonViewModel();
                            #region Lesson Detail
                            // The converted LessonId stored here is the value that later rows are
                            // matched against in the lookup above.
                            _AdvancedLessonViewModel.LessonId = Convert.ToInt64(item.LessonId);
                            _AdvancedLessonViewModel.LessonName = item.LessonName;
                            _AdvancedLessonViewModel.Description = item.Description;
                            // CategoryId, SubCategoryId, LevelId and GroupId all go through
                            // Convert.ToInt32, so any null id arrives as 0.
                            _AdvancedLessonViewModel.CategoryId = Convert.ToInt32(item.CategoryId);
                            _AdvancedLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                            _AdvancedLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                            _AdvancedLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);

                            // A null IsPrivateLesson is not equal to true, so it gives
                            // IsYesNo.False.
                            if (item.IsPrivateLesson == true)
                                _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.True;
                            else
                                _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.False;

                            // Picture URLs are copied without conversion, so a null column stays
                            // null in the model.
                            _AdvancedLessonViewModel.LessonPicURL = item.LessonPicUrl;
                            _AdvancedLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;
                            // Convert.ToBoolean maps a null LDPublish to false.
                            _AdvancedLessonViewModel.Published = Convert.ToBoolean(item.LDPublish);
                            _AdvancedLessonViewModel.TeacherName = item.TeacherName;
                            // Convert.ToSingle turns a null AvgRating into 0, unlike the teacher
                            // methods that copy AvgRating unchanged.
                            _AdvancedLessonViewModel.AvgRating = Convert.ToSingle(item.AvgRating);
                            logger.Info("3");
                            _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                            #endregion
                        }
                        
                        #region Series Detail
                        // Every row contributes exactly one series, whether the lesson is new or
                        // existing.
                        var _AdvancedSeriesViewModel = new AdvancedSeriesViewModel();
                        logger.Info("4");
                        // Series fields are read from every row, including rows that only add
                        // another series to a lesson already in LessonList.
                        _AdvancedSeriesViewModel.SeriesId = Convert.ToInt64(item.SeriesId);
                        _AdvancedSeriesViewModel.SeriesName = item.SeriesName;
                        // Start and end dates are held as ints; null columns become 0.
                        _AdvancedSeriesViewModel.StartDate = Convert.ToInt32(item.SeriesStartDate);
                        _AdvancedSeriesViewModel.EndDate = Convert.ToInt32(item.SeriesEndDate);
                        // LocationId is set from the column for every series, while SeriesLocation
                        // below is built only when the id is non-null and non-zero.
                        _AdvancedSeriesViewModel.LocationId = Convert.ToInt64(item.LocationId);
                        _AdvancedSeriesViewModel.TimingFrom = Convert.ToInt32(item.TimingFrom);
                        _AdvancedSeriesViewModel.TimingEnd = Convert.ToInt32(item.TimingEnd);
                        _AdvancedSeriesViewModel.RepeatTypeId = Convert.ToInt32(item.RepeatTypeId);
                        logger.Info("5");
                        // Each of the seven day columns is mapped to IsYesNo through
                        // Convert.ToBoolean, so a null column means no class on that day.
                        if (Convert.ToBoolean(item.Sun_Class) == true)
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Mon_Class) == true)
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Tue_Class) == true)
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Wed_Class) == true)
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.False;
                        logger.Info("6");
                        if (Convert.ToBoolean(item.Thu_Class) == true)
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Fri_Class) == true)
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.False;

                        // Saturday closes the seven flags, which run Sunday to Saturday in the
                        // same order that AddSeries numbers 1 to 7.
                        if (Convert.ToBoolean(item.Sat_Class) == true)
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.False;
                        logger.Info("7");
                        // These direct casts from nullable columns throw when the value is null,
                        // which fails the whole page with error 101. The Convert calls around them
                        // give 0 instead.
                        _AdvancedSeriesViewModel.CostPerClass = (float)item.CostPerClass;
                        _AdvancedSeriesViewModel.SeriesCost = (float)item.SeriesCost;
                        _AdvancedSeriesViewModel.CurrencyId = Convert.ToInt32(item.CurrencyId);
                        _AdvancedSeriesViewModel.Discount = (float)item.Discount;
                        _AdvancedSeriesViewModel.TotalClass = (int)item.TotalClasses;
                        logger.Info("8");
                        // BeatsForClasses and BeatsPerClass are read only when beats are accepted,
                        // so nulls in those columns do no harm for series that do not accept
                        // beats.
                        if (Convert.ToBoolean(item.BeatsAccepted) == true)
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.True;
                            _AdvancedSeriesViewModel.BeatsForClasses = (int)item.BeatsForClasses;
                            _AdvancedSeriesViewModel.BeatsPerClass = (float)item.BeatsPerClass;
                        }
                        else
                        {
                            // Without beats, BeatsForClasses and BeatsPerClass keep their model
                            // defaults instead of being read from the row.
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.False;
                        }
                        
                        logger.Info("9");
                        // The explicit null check comes before Convert.ToBoolean; for a null
                        // SDPublish both branches end with false anyway.
                        if (item.SDPublish!=null)
                            _AdvancedSeriesViewModel.Published = Convert.ToBoolean(item.SDPublish);
                        else
                            _AdvancedSeriesViewModel.Published = false;

                        logger.Info("10");
                        #region Series Student Counts
                        // SeriesStudentsCount is a dash-separated triple in the order
                        // approved-pending-rejected. For example, "5-2-1" gives ApprovedStudents
                        // 5, PendingStudent 2 and RejectedStudents 1. Parts beyond the third are
                        // ignored. Missing parts leave the model defaults. A non-numeric part
                        // throws and fails the whole call.
                        string StudentCounts = item.SeriesStudentsCount;
                        if (!string.IsNullOrEmpty(StudentCounts))
                        {
                            // Position counter for the split parts: 0 fills approved, 1 pending, 2
                            // rejected, and any higher position is ignored.
                            int i = 0;
                            // Split keeps empty parts, so "5--1" yields an empty middle part;
                            // Convert.ToInt32 of that empty string throws FormatException and the
                            // page fails with error 101.
                            foreach (string _Item in StudentCounts.Split('-'))
                            {
                                if (i == 0)
                                    _AdvancedSeriesViewModel.ApprovedStudents = Convert.ToInt32(_Item);
                                if (i == 1)
                                    _AdvancedSeriesViewModel.PendingStudent = Convert.ToInt32(_Item);
                                if (i == 2)
                                    _AdvancedSeriesViewModel.RejectedStudents = Convert.ToInt32(_Item);
                                i++;
                            }
                        }
                        #endregion
                        logger.Info("11");
                        // Created and modified dates are ints; null columns become 0.
                        _AdvancedSeriesViewModel.CreatedDate = Convert.ToInt32(item.SDCreatedDate);
                        _AdvancedSeriesViewModel.ModifiedDate = Convert.ToInt32(item.SDModifiedDate);
                        // Request status fields come from the joined-series columns on the same
                        // row. Each null value becomes 0.
                        _AdvancedSeriesViewModel.SeriesRequestStatus = new SeriesRequestStatusViewModel
                        {
                            JoinedRequestId = Convert.ToInt64(item.UserJoinedSeriesId),
                            RequestStatus = Convert.ToInt32(item.Status),
                            RequestDate = Convert.ToInt32(item.RequestDate),
                            RejectedDate = Convert.ToInt32(item.RejectedDate),
                            ApprovedDate = Convert.ToInt32(item.ApprovedDate),
                            DroppedDate = Convert.ToInt32(item.DroppedDate),
                            DroppedBy = Convert.ToInt64(item.DroppedBy),
                            DroppedReason = item.DroppedReason
                        };

                        // A series location is attached only for a non-null, non-zero LocationId.
                        // Latitude.Value and Logitude.Value then throw if either coordinate is
                        // null.
                        if (item.LocationId != null && item.LocationId != 0)
                        {
                            _AdvancedSeriesViewModel.SeriesLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(item.LocationId),
                                CountryID = Convert.ToInt32(item.CountryId),
                                CountryName = item.CountryName,
                                StateID = Convert.ToInt32(item.StateId),
                                StateName = item.StateName,
                                CityID = Convert.ToInt32(item.CityId),
                                City = item.City,
                                Street = item.Street,
                                Zip = item.Zip,
                                Latitude = item.Latitude.Value,
                                Logitude = item.Logitude.Value
                            };
                        }

                        // The series goes into the SeriesList of either the newly created lesson
                        // or the one found in LessonList by the lookup.
                        _AdvancedLessonViewModel.SeriesList.Add(_AdvancedSeriesViewModel);

                        // The lesson is added only once, on its first row. Later rows mutate the
                        // same object through the reference already held in LessonList.
                        if(IsAdd)
                            LessonList.Add(_AdvancedLessonViewModel);
                        #endregion                        
                    }
                }

                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                // Lessons appear in the order of their first row, and series within a lesson
                // follow row order.
                _Response.Result_value.SearchResult = LessonList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                // These numbers come from the procedure; LessonList holds one entry per distinct
                // lesson, so its count can be lower than the number of rows read.
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting the list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Ask for private lesson
        /// </summary>       
        public CommonServiceResponse<bool> AskForPrivateLesson(AskPrivateLessonViewModel _Request, long UserId, int UserTimeStamp, string IPAddress,out long NotificationId)
        {
            logger.Info("Data Access Layer: AskForPrivateLesson function called.");
            // An out parameter must be assigned on every path; setting it to 0 first means every
            // failure path, including the catch, reports NotificationId 0.
            NotificationId = 0;
            var _Response = new CommonServiceResponse<bool>();
            try {
                // The procedure's Result output decides success below, and NotificationId or
                // ErrorCode and ErrorText are read depending on that outcome.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                // Stays empty when DayPreference is null or empty, in which case an empty string
                // is sent as the rebuilt preference.
                string DaysPreferences = string.Empty;
                // Nullable, yet both values are assigned a number on every path before the
                // procedure call.
                int? TimeStart = 0, TimeEnd = 0;
                // Splits DayPreference on commas and joins the pieces back with commas. For
                // example, "1,3,5" yields "1,3,5". Both the raw string and the rebuilt one are
                // passed to the procedure.
                if (!string.IsNullOrEmpty(_Request.DayPreference))
                {
                    // Leading empty pieces are dropped while later ones stay: ",1,3" rebuilds as
                    // "1,3", but "1,,3" stays "1,,3" and "1,3," stays "1,3,".
                    foreach (string item in _Request.DayPreference.Split(',')) {
                        // An empty accumulator means no piece has been kept yet, so the current
                        // piece is taken without a leading comma.
                        if (DaysPreferences == string.Empty)
                            DaysPreferences = item;
                        else
                            DaysPreferences = DaysPreferences + "," + item;
                    }
                }
                
                // Empty time strings become 0. A non-numeric string throws FormatException and
                // ends in error 101.
                TimeStart = 0; 
                if (!string.IsNullOrEmpty(_Request.TimeStart))
                    TimeStart = Convert.ToInt32(_Request.TimeStart);

                TimeEnd = 0;
                if (!string.IsNullOrEmpty(_Request.TimeEnd))
                    TimeEnd = Convert.ToInt32(_Request.TimeEnd);
                

                // Sends both day strings, both times, the message, the caller's timestamp and IP
                // address, and receives four outputs back.
                _dbContext.USP_InsertPrivateLessonRequestDetail(UserId,
                                                                _Request.TeacherUserId,
                                                                _Request.CategoryIds,
                                                                _Request.ExpertiseId,
                                                                _Request.DayPreference,
                                                                DaysPreferences,
                                                                TimeStart,
                                                                TimeEnd,
                                                                _Request.Message,
                                                                UserTimeStamp,
                                                                IPAddress,
                                                                _Result,
                                                                _NotificationId,
                                                                _ErrorCode,
                                                                _ErrorText);

                // A positive Result signals success. Otherwise the procedure's own ErrorCode and
                // ErrorText are passed through to the caller.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    // The notification id is read only on success; on failure the out value keeps
                    // the 0 set at the top.
                    NotificationId = Convert.ToInt64(_NotificationId.Value);
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                }
                else
                {
                    // The error code and text come straight from the procedure's outputs rather
                    // than from fixed values in this class.
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                // Any database exception lands here as well; NotificationId keeps the 0 it was
                // given at the start.
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in sending request." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Ask private lesson Detail by User
        /// </summary>
        public CommonServiceResponse<AskPrivateLessonViewModel> GetPrivateLessonRequestDetail(long _Request, long UserId, int UserTimeStamp)
        {
            logger.Info("Business Logic engine: GetPrivateLessonRequestDetail function called.");
            var _Response = new CommonServiceResponse<AskPrivateLessonViewModel>();
            try
            {
                // _Request here is a plain request id sent together with the caller's UserId; only
                // the first row returned is used.
                USP_GetPrivateLessonRequestDetail_Result Item = _dbContext.USP_GetPrivateLessonRequestDetail(UserId, _Request).FirstOrDefault();
                // Returned even when no row exists, so an absent request gives Success with an
                // empty model rather than a not-found error.
                var _PrivateLessonRequestViewModel = new AskPrivateLessonViewModel();
                if (Item != null)
                {
                    // TeacherUserId.Value throws if the column is null, which ends in error 101.
                    _PrivateLessonRequestViewModel.TeacherUserId = Item.TeacherUserId.Value;
                    // Convert.ToInt32 maps a null ExpertiseId to 0.
                    _PrivateLessonRequestViewModel.ExpertiseId = Convert.ToInt32(Item.ExpertiseId);
                    _PrivateLessonRequestViewModel.DayPreference = Item.DayPreference;
                    // TimeStart and TimeEnd go back out as strings, the same form
                    // AskForPrivateLesson accepts and parses with Convert.ToInt32.
                    _PrivateLessonRequestViewModel.TimeStart = Convert.ToString(Item.TimeStart);
                    _PrivateLessonRequestViewModel.TimeEnd = Convert.ToString(Item.TimeEnd);
                    _PrivateLessonRequestViewModel.Message = Item.Message;
                    // The row's CategoryId column fills the CategoryIds property, the same
                    // property AskForPrivateLesson sends to the procedure.
                    _PrivateLessonRequestViewModel.CategoryIds = Item.CategoryId;
                }

                // Success is set on both the found and not-found paths; only an exception produces
                // an error here.
                _Response.Result = ResultType.Success;
                _Response.Result_value = new AskPrivateLessonViewModel();
                _Response.Result_value = _PrivateLessonRequestViewModel;
            }
            catch(Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Teacher Profile
        /// </summary>
        public CommonServiceResponse<TeacherProfileViewModel> GetTeacherProfileDetail(long UserId)
        {
            logger.Info("Data Access Layer: GetTeacherProfileDetail function called.");
            var _Response = new CommonServiceResponse<TeacherProfileViewModel>();
            try
            {
                // Only the first profile row is used.
                USP_GetTeacherProfile_Result teacher = _dbContext.USP_GetTeacherProfile(UserId).FirstOrDefault();
                if (teacher != null)
                {
                    // Built only when a row exists; the not-found branch returns no model at all.
                    var _TeacherProfileViewModel = new TeacherProfileViewModel();

                    #region profile detail
                    _TeacherProfileViewModel.TeacherProfileId = teacher.TeacherProfileId;
                    // UserId is taken from the method argument, not from the row.
                    _TeacherProfileViewModel.UserId = UserId;
                    _TeacherProfileViewModel.TeacherName = teacher.TeacherName;
                    _TeacherProfileViewModel.Brief = teacher.Description;
                    _TeacherProfileViewModel.TeachingSince = teacher.TeachingSince;
                    // Convert.ToInt32 maps a null ExpertiseTypeId to 0.
                    _TeacherProfileViewModel.ExpertiseId = Convert.ToInt32(teacher.ExpertiseTypeId);
                    // Only the contact ids are set, 0 when null; unlike the teacher list methods,
                    // no EmailDetail or PhoneDetail object is built here.
                    _TeacherProfileViewModel.ContactEmailId = Convert.ToInt64(teacher.ContactEmailId);
                    _TeacherProfileViewModel.ContactPhoneId = Convert.ToInt64(teacher.ContactPhoneId);
                    // Only a value that converts to 1 counts as open. Null converts to 0, which
                    // means not open.
                    if (Convert.ToInt32(teacher.OpenForPrivateLesson) == 1)
                        _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.True;
                    else
                        _TeacherProfileViewModel.IsOpenForPrivateLesson = IsYesNo.False;
                    
                    // Malformed Skills XML throws and gives error 101 instead of a partial
                    // profile.
                    if (!string.IsNullOrEmpty(teacher.Skills))
                        _TeacherProfileViewModel.Skills = GenericSerializer.XMLDeserializer<List<TeacherSkillViewModel>>(teacher.Skills);

                    // Picture URLs are copied as they are, so null values stay null.
                    _TeacherProfileViewModel.ProfilePicURL = teacher.ProfilePicURL;
                    _TeacherProfileViewModel.ProfilePicURL_T = teacher.ProfilePicURL_T;
                    #endregion

                    _Response.Result = ResultType.Success;
                    _Response.Result_value = _TeacherProfileViewModel;
                }
                else
                {
                    // Not found is reported as 112, distinct from the 101 used for exceptions.
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Teacher profile not found." };
                }
            }
            catch(Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting details." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get user lesson list with media
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserLessonList(CommonPagingFilterRequest<string> _Request,long UserId)
        {
            logger.Info("Data Access Layer: GetUserLessonList function called.");
            var _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            try
            {
                #region Temp
                // Both outputs are read only after the loop below, once every row has been
                // consumed.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Only the caller's UserId and the request's PageIndex reach the procedure; the
                // request's string Filter is not sent.
                ObjectResult<USP_GetUserLessonListWithMedia_Result> LessonDetail = _dbContext.USP_GetUserLessonListWithMedia(UserId, _Request.PageIndex, PageSize, TotalRecords);

                List<AdvancedLessonViewModel> LessonViewModelList = new List<AdvancedLessonViewModel>();
                if (LessonDetail != null)
                {
                    // Each row is one complete lesson; its series, track and video lists arrive as
                    // XML columns instead of as separate rows.
                    foreach (USP_GetUserLessonListWithMedia_Result item in LessonDetail)
                    {
                        #region Lesson Detail
                        logger.Info("1");
                        var _AdvancedLessonViewModel = new AdvancedLessonViewModel();
                        // LessonId and CategoryId are assigned directly, while the other ids pass
                        // through Convert.ToInt32 and become 0 when null.
                        _AdvancedLessonViewModel.LessonId = item.LessonId;
                        _AdvancedLessonViewModel.LessonName = item.LessonName;
                        _AdvancedLessonViewModel.Description = item.Description;
                        _AdvancedLessonViewModel.CategoryId = item.CategoryId;
                        _AdvancedLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _AdvancedLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _AdvancedLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);

                        // A null IsPrivateLesson is not equal to true, so it gives IsYesNo.False.
                        if (item.IsPrivateLesson == true)
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        _AdvancedLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _AdvancedLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;
                        // Published is copied from LDPublish without conversion.
                        _AdvancedLessonViewModel.Published = item.LDPublish;
                        logger.Info("2");
                        // The list made here is replaced immediately below. The later assignment
                        // decides the value.
                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        #endregion

                        #region Deserilize lesson series list and assign to object
                        // Stays as an empty list whenever the SeriesList column is null or empty.
                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        if (!string.IsNullOrEmpty(item.SeriesList))
                        {
                            // Student counts are not columns of this result. They are parsed from
                            // each deserialized series' SeriesStudentsCount in the same
                            // approved-pending-rejected form.
                            _AdvancedLessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(item.SeriesList);
                            // Guards the count loop; a deserialized empty list skips straight to
                            // the media columns.
                            if (_AdvancedLessonViewModel.SeriesList.Count > 0)
                            {
                                foreach (AdvancedSeriesViewModel _SeriesList in _AdvancedLessonViewModel.SeriesList)
                                {
                                    #region Series Student Counts
                                    string StudentCounts = _SeriesList.SeriesStudentsCount;
                                    if (!string.IsNullOrEmpty(StudentCounts))
                                    {
                                        int i = 0;
                                        // Same parsing as in GetTeacherLessonList: an empty part,
                                        // as in "3--1", throws and discards the whole page.
                                        foreach (string _Item in StudentCounts.Split('-'))
                                        {
                                            if (i == 0)
                                                _SeriesList.ApprovedStudents = Convert.ToInt32(_Item);
                                            if (i == 1)
                                                _SeriesList.PendingStudent = Convert.ToInt32(_Item);
                                            if (i == 2)
                                                _SeriesList.RejectedStudents = Convert.ToInt32(_Item);
                                            i++;
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion

                        #region Deserilize lesson SoundCloud tracks and assign to object
                        // Missing media strings give empty lists, never null, so callers can
                        // enumerate without a null check.
                        if(!string.IsNullOrEmpty(item.SoundCloudTrackList))
                            _AdvancedLessonViewModel.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(item.SoundCloudTrackList);
                        else
                            _AdvancedLessonViewModel.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                        #endregion

                        #region Deserilize lesson YouTube video and assign to object
                        // Video ids follow the same rule as the track list: XML when the column
                        // holds text, otherwise a new empty list.
                        if (!string.IsNullOrEmpty(item.YouTubeVideoList))
                            _AdvancedLessonViewModel.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(item.YouTubeVideoList);
                        else
                            _AdvancedLessonViewModel.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                        #endregion
                        
                        LessonViewModelList.Add(_AdvancedLessonViewModel);
                    }
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<AdvancedLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                // PageIndex is echoed from the request.
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting lesson list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Create teacher profile
        /// </summary>
        public CommonServiceResponse<long> CreateTeacherProfile(CreateUpdateTeacherProfileViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: CreateTeacherProfile function called.");
            var _Response = new CommonServiceResponse<long>();
            try
            {
                // The output named TeacherProfileId carries the new profile's id; a value above 0
                // is both the success signal and the value returned.
                ObjectParameter _Result = new ObjectParameter("TeacherProfileId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SkillsList = string.Empty;

                // Skills are sent as a UTF-16 XML document. With no skills an empty string is
                // sent.
                if (_Request.Skills != null)
                    SkillsList = GenericSerializer.XMLSerializeObjectUTF16<List<TeacherSkillViewModel>>(_Request.Skills);

                    // IsOpenForPrivateLesson and UseProfilePic go through Convert.ToBoolean; the
                    // contact ids and picture URLs are passed unchanged.
                    _dbContext.USP_CreateUserTeacherProfile(UserId,
                                                            _Request.TeacherName,
                                                            _Request.Brief,
                                                            _Request.TeachingSince,
                                                            SkillsList,
                                                            _Request.ExpertiseId,
                                                            _Request.ContactEmailId,
                                                            _Request.ContactPhoneId,
                                                            Convert.ToBoolean(_Request.IsOpenForPrivateLesson),
                                                            _Request.IPAddress,
                                                            Convert.ToBoolean(_Request.UseProfilePic),
                                                            _Request.ProfilePicURL,
                                                            _Request.ProfilePicURL_T,
                                                            _Result,
                                                            _ErrorCode,
                                                            _ErrorText);          

                // A value of 0 or less takes the error branch.
                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    // The new id is converted once more and returned as Result_value.
                    _Response.Result_value = Convert.ToInt64(_Result.Value);
                    #endregion
                }
                else
                {
                    // The procedure's own ErrorCode and ErrorText are returned, so codes from this
                    // method are not limited to 101.
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in creating teacher profile." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Update Teacher Profile
        /// </summary>
        public CommonServiceResponse<bool> UpdateTeacherProfile(CreateUpdateTeacherProfileViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateTeacherProfile function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SkillsList = string.Empty;

                // Same UTF-16 XML serialization as CreateTeacherProfile; null Skills sends an
                // empty string.
                if (_Request.Skills != null)
                    SkillsList = GenericSerializer.XMLSerializeObjectUTF16<List<TeacherSkillViewModel>>(_Request.Skills);

                // Logs the picture-change flag and both picture URLs on every update.
                logger.Info(Convert.ToBoolean(_Request.IsPicChanged));
                logger.Info(_Request.ProfilePicURL);
                logger.Info(_Request.ProfilePicURL_T);
                // TeacherProfileId comes from the request and UserId from the caller; IsPicChanged
                // goes through Convert.ToBoolean next to both picture URLs.
                _dbContext.USP_UpdateUserTeacherProfile(_Request.TeacherProfileId,
                                                        UserId,
                                                        _Request.TeacherName,
                                                        _Request.Brief,
                                                        _Request.TeachingSince,
                                                        SkillsList,
                                                        _Request.ExpertiseId,
                                                        _Request.ContactEmailId,
                                                        _Request.ContactPhoneId,
                                                        Convert.ToBoolean(_Request.IsOpenForPrivateLesson),
                                                        _Request.IPAddress,
                                                        Convert.ToBoolean(_Request.IsPicChanged),
                                                        _Request.ProfilePicURL,
                                                        _Request.ProfilePicURL_T,
                                                        _Result,
                                                        _ErrorCode,
                                                        _ErrorText);

                // A Result above 0 means the update succeeded; the value itself is not returned,
                // only true.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating profile." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Add lesson
        /// </summary>
        public CommonServiceResponse<long> AddLesson(CreateUpdateLessonViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: AddLesson function called.");
            var _Response = new CommonServiceResponse<long>();
            try
            {
                // The LessonId output is both the success signal and the returned value.
                ObjectParameter _Result = new ObjectParameter("LessonId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SeriesList = string.Empty;

                // The series list is sent as one UTF-16 XML string together with the lesson; with
                // null SeriesDetail an empty string is sent instead.
                if (_Request.SeriesDetail != null)
                    SeriesList = GenericSerializer.XMLSerializeObjectUTF16<List<SeriesViewModel>>(_Request.SeriesDetail);

                    // IsLessonPrivate is passed through Convert.ToBoolean; every other request
                    // field is sent unchanged.
                    _dbContext.USP_CreateLessonDetail(UserId,
                                                        _Request.LessonName,
                                                        _Request.CategoryId,
                                                        _Request.SubCategoryId,
                                                        _Request.LevelId,
                                                        _Request.GroupId,
                                                        _Request.Description,
                                                        Convert.ToBoolean(_Request.IsLessonPrivate),
                                                        _Request.LessonPicURL,
                                                        _Request.LessonPicURL_T,
                                                        _Request.IPAddress,
                                                        SeriesList,
                                                        _Result,
                                                        _ErrorCode,
                                                        _ErrorText);
                
                // The new lesson id must be above 0 for success.
                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = Convert.ToInt64(_Result.Value);
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };                    
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding lesson." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Add series
        /// </summary>
        public CommonServiceResponse<bool> AddSeries(SeriesViewModel _Request,long UserId,string IPAddress)
        {
            logger.Info("Data Access Layer: AddSeries function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                #region Forming days preference
                // Days are numbered Sunday 1 through Saturday 7 and joined with commas in week
                // order. For example, Mon, Wed and Fri give "2,4,6". Sunday assigns the string
                // outright; later days append to whatever DaysPreference already holds.
                if (_Request.SunClass == IsYesNo.True)
                    _Request.DaysPreference = "1";
                // Each later day checks whether the string already holds something and either
                // appends with a comma or starts it. With only Tue and Thu set, Tue gives "3",
                // then Thu gives "3,5".
                if (_Request.MonClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",2";
                    else
                        _Request.DaysPreference = "2";
                }
                if (_Request.TueClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",3";
                    else
                        _Request.DaysPreference = "3";
                }
                if (_Request.WedClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",4";
                    else
                        _Request.DaysPreference = "4";
                }
                if (_Request.ThuClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",5";
                    else
                        _Request.DaysPreference = "5";
                }
                if (_Request.FriClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",6";
                    else
                        _Request.DaysPreference = "6";
                }
                if (_Request.SatClass == IsYesNo.True)
                {
                    if (!string.IsNullOrEmpty(_Request.DaysPreference))
                        _Request.DaysPreference = _Request.DaysPreference + ",7";
                    else
                        _Request.DaysPreference = "7";
                }
                // The built day list is logged at Info level before the call.
                logger.Info(_Request.DaysPreference);
                #endregion

                // Only Result, ErrorCode and ErrorText are read back. Result must be greater than
                // 0 for success.
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                // Sends the seven day flags and the built DaysPreference, the costs, currency,
                // discount, class count, beats values and the caller's IP address.
                _dbContext.USP_CreateSeriesDetail(UserId,
                                                    _Request.LessionId,
                                                    _Request.SeriesName,
                                                    _Request.LocationId,
                                                    _Request.StartDate,
                                                    _Request.EndDate,
                                                    _Request.TimingFrom,
                                                    _Request.TimingEnd,
                                                    _Request.RepeatTypeId,
                                                    Convert.ToBoolean(_Request.SunClass),
                                                    Convert.ToBoolean(_Request.MonClass),
                                                    Convert.ToBoolean(_Request.TueClass),
                                                    Convert.ToBoolean(_Request.WedClass),
                                                    Convert.ToBoolean(_Request.ThuClass),
                                                    Convert.ToBoolean(_Request.FriClass),
                                                    Convert.ToBoolean(_Request.SatClass),
                                                    _Request.DaysPreference,
                                                    _Request.CostPerClass,
                                                    _Request.SeriesCost,
                                                    _Request.CurrencyId,
                                                    _Request.Discount,
                                                    _Request.TotalClass,
                                                    Convert.ToBoolean(_Request.BeatsAccepted),
                                                    _Request.BeatsForClasses,
                                                    _Request.BeatsPerClass,
                                                    IPAddress,
                                                    _Result,
                                                    _ErrorCode,
                                                    _ErrorText);
                
                // A Result above 0 means the series was created; no id is returned.
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in adding series." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Update lesson
        /// </summary>
        public CommonServiceResponse<bool> UpdateLesson(CreateUpdateLessonViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateLesson function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                logger.Info(Convert.ToBoolean(_Request.IsLessonPicChanged));

                // Only IsYesNo.True counts as a changed picture. Every other value sends false.
                bool IsLessonPicChanged = false;
                if (_Request.IsLessonPicChanged == IsYesNo.True)
                    IsLessonPicChanged = true;

                    // Unlike AddLesson, no series XML is sent; series are handled separately by
                    // UpdateSeries.
                    _dbContext.USP_UpdateLessonDetail(UserId,
                                                        _Request.LessonId,
                                                        _Request.LessonName,
                                                        _Request.CategoryId,
                                                        _Request.SubCategoryId,
                                                        _Request.LevelId,
                                                        _Request.GroupId,
                                                        _Request.Description,
                                                        IsLessonPicChanged,
                                                        _Request.LessonPicURL,
                                                        _Request.LessonPicURL_T,
                                                        _Request.IPAddress,
                                                        _Result,
                                                        _ErrorCode,
                                                        _ErrorText);
                
                // A Result above 0 means success.
                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating lesson." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Update series
        /// </summary>
        public CommonServiceResponse<bool> UpdateSeries(SeriesViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateSeries function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(long));
                // Unlike AddSeries, no DaysPreference string is built or sent here. Only the seven
                // day flags are passed.
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                // Sends SeriesId together with LessionId, so the procedure receives both the
                // series and its lesson; unlike AddSeries, no IP address is passed.
                _dbContext.USP_UpdateSeriesDetail(UserId,
                                                    _Request.SeriesId,
                                                    _Request.LessionId,
                                                    _Request.SeriesName,
                                                    _Request.LocationId,
                                                    _Request.StartDate,
                                                    _Request.EndDate,
                                                    _Request.TimingFrom,
                                                    _Request.TimingEnd,
                                                    _Request.RepeatTypeId,
                                                    Convert.ToBoolean(_Request.SunClass),
                                                    Convert.ToBoolean(_Request.MonClass),
                                                    Convert.ToBoolean(_Request.TueClass),
                                                    Convert.ToBoolean(_Request.WedClass),
                                                    Convert.ToBoolean(_Request.ThuClass),
                                                    Convert.ToBoolean(_Request.FriClass),
                                                    Convert.ToBoolean(_Request.SatClass),
                                                    _Request.CostPerClass,
                                                    _Request.SeriesCost,
                                                    _Request.CurrencyId,
                                                    _Request.Discount,
                                                    _Request.TotalClass,
                                                    Convert.ToBoolean(_Request.BeatsAccepted),
                                                    _Request.BeatsForClasses,
                                                    _Request.BeatsPerClass,
                                                    _Result,
                                                    _ErrorCode,
                                                    _ErrorText);

                if (Convert.ToInt64(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating series." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Delete lesson
        /// </summary>
        public CommonServiceResponse<bool> DeleteLesson(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteLesson function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                // The procedure's count must be positive for success. Null or 0 gives error 101
                // with a fixed message.
                int? count = _dbContext.USP_DeleteLessonDetail(UserId, _Request.ModuleId);

                if (Convert.ToInt32(count) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    // Same code and text as the catch below, so a zero count and an exception look
                    // alike to the caller.
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting lesson." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting lesson." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Delete series
        /// </summary>
        public CommonServiceResponse<bool> DeleteSeries(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteSeries function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                // The count rule matches DeleteLesson: only a positive value counts as success.
                int? count = _dbContext.USP_DeleteSeriesDetail(UserId, _Request.ModuleId);

                if (Convert.ToInt32(count) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting series." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in deleting series." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Make lesson Publish/Unpublish
        /// </summary>
        public CommonServiceResponse<bool> MakeLessonPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: MakeLessonPublishUnPublish function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                bool Publishflag = false;
                // Publish must equal exactly 1 to publish. Any other value unpublishes.
                if (_Request.Publish == 1)
                    Publishflag = true;
                else
                    Publishflag = false;

                // Passes the caller's UserId, the lesson's ModuleId and the flag; the returned
                // count must be above 0.
                int? count = _dbContext.USP_UpdateLessonPublishInfo(UserId, _Request.ModuleId, Publishflag);

                if (Convert.ToInt32(count) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating Lesson publish detail." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating Lesson publish detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Make Series Publish/Unpublish
        /// </summary>
        public CommonServiceResponse<bool> MakeSeriesPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: MakeSeriesPublishUnPublish function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                bool Publishflag = false;
                // Same rule as the lesson method: a Publish of 2 or 0 both unpublish.
                if (_Request.Publish == 1)
                    Publishflag = true;
                else
                    Publishflag = false;

                // This series method reuses the lesson wording in its error texts.
                int? count = _dbContext.USP_UpdateSeriesPublishInfo(UserId, _Request.ModuleId, Publishflag);

                if (Convert.ToInt32(count) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating Lesson publish detail." };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating Lesson publish detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get Series Student List
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> GetSeriesStudentList(CommonPagingFilterRequest<SeriesStudentsRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSeriesStudentList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<SeriesStudentViewModel>>>();
            try
            {
                // LatestCount is an output parameter and is readable only after the result has
                // been enumerated.
                ObjectParameter _LatestCount = new ObjectParameter("LatestCount", typeof(int));
                // Only the filter's SeriesId, UserJoinedSeriesId and Status are sent; PageIndex is
                // not passed to the procedure.
                ObjectResult<USP_GetSeriesStudentListWithLatestCount_Result> _Result = _dbContext.USP_GetSeriesStudentListWithLatestCount(UserId,
                                                                                                                                                                    _Request.Filter.SeriesId,
                                                                                                                                                                    _Request.Filter.UserJoinedSeriesId,
                                                                                                                                                                    _Request.Filter.Status,
                                                                                                                                                                    _LatestCount);

                List<SeriesStudentViewModel> _SeriesStudentViewModelList = new List<SeriesStudentViewModel>();
                if (_Result != null)
                {
                    // One student entry per row, kept in row order.
                    foreach (USP_GetSeriesStudentListWithLatestCount_Result item in _Result)
                    {
                        var _SeriesStudentViewModel = new SeriesStudentViewModel();
                        // Convert.ToInt64 maps a null UserJoinedSeriesId to 0.
                        _SeriesStudentViewModel.UserJoinedSeriesId = Convert.ToInt64(item.UserJoinedSeriesId);
                        _SeriesStudentViewModel.UserId = item.UserId;
                        _SeriesStudentViewModel.UserName = Convert.ToString(item.UserName);
                        _SeriesStudentViewModel.ProfilePicURL = Convert.ToString(item.ProfilePicURL);
                        _SeriesStudentViewModel.ThumbnailProfilePicURL = Convert.ToString(item.ThumbnailProfilePicURL);
                        // Status is narrowed to a short with Convert.ToInt16; null gives 0.
                        _SeriesStudentViewModel.Status = Convert.ToInt16(item.Status);
                        // The request, rejected, approved and dropped dates, DroppedBy,
                        // DroppedReason and CreatedDate are copied without conversion.
                        _SeriesStudentViewModel.RequestDate = item.RequestDate;
                        _SeriesStudentViewModel.RejectedDate = item.RejectedDate;
                        _SeriesStudentViewModel.ApprovedDate = item.ApprovedDate;
                        _SeriesStudentViewModel.DroppedDate = item.DroppedDate;
                        _SeriesStudentViewModel.DroppedBy = item.DroppedBy;
                        _SeriesStudentViewModel.DroppedReason = item.DroppedReason;
                        _SeriesStudentViewModel.CreatedDate = item.CreatedDate;
                        // ModifiedDate and ModifiedBy are converted, both null to 0.
                        _SeriesStudentViewModel.ModifiedDate = Convert.ToInt32(item.ModifiedDate);
                        _SeriesStudentViewModel.ModifiedBy = Convert.ToInt64(item.ModifiedBy);

                        _SeriesStudentViewModelList.Add(_SeriesStudentViewModel);
                    }
                }

                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<SeriesStudentViewModel>>();
                _Response.Result_value.SearchResult = new List<SeriesStudentViewModel>();
                _Response.Result_value.SearchResult = _SeriesStudentViewModelList;
                // PageIndex is echoed even though it was never sent; RecordsPerPage and
                // TotalRecords are not set by this method.
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.LatestCount = Convert.ToInt32(_LatestCount.Value);
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get Manangement Lesson Detail
        /// </summary>
        public CommonServiceResponse<AdvancedLessonViewModel> GetManangeLessonDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetManangeLessonDetail function called.");
            CommonServiceResponse<AdvancedLessonViewModel> _Response = new CommonServiceResponse<AdvancedLessonViewModel>();
            try
            {
                #region Temp
                // Only the first row is used, looked up by the caller and the request's ModuleId.
                USP_GetManageLessonDetail_Result LessonDetail = _dbContext.USP_GetManageLessonDetail(UserId, _Request.ModuleId).FirstOrDefault();

                // Returned as is when no row exists, giving Success with an empty lesson.
                AdvancedLessonViewModel LessonViewModel = new AdvancedLessonViewModel();
                if (LessonDetail != null)
                {
                    #region Lesson Detail
                    // LessonId and CategoryId are copied directly; the other ids convert null to
                    // 0.
                    LessonViewModel.LessonId = LessonDetail.LessonId;
                    LessonViewModel.LessonName = LessonDetail.LessonName;
                    LessonViewModel.Description = LessonDetail.Description;
                    LessonViewModel.CategoryId = LessonDetail.CategoryId;
                    LessonViewModel.SubCategoryId = Convert.ToInt32(LessonDetail.SubCategoryId);
                    LessonViewModel.LevelId = Convert.ToInt32(LessonDetail.LessonLevelId);
                    LessonViewModel.GroupId = Convert.ToInt32(LessonDetail.AgeGroupId);

                    if (LessonDetail.IsPrivateLesson == true)
                        LessonViewModel.IsLessonPrivate = IsYesNo.True;
                    else
                        LessonViewModel.IsLessonPrivate = IsYesNo.False;

                    LessonViewModel.LessonPicURL = LessonDetail.LessonPicUrl;
                    LessonViewModel.LessonPicURL_T = LessonDetail.LessonPicUrl_T;
                    // Published is copied directly from LDPublish.
                    LessonViewModel.Published = LessonDetail.LDPublish;
                    logger.Info("2");
                    LessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                    #endregion

                    #region Deserilize lesson series list and assign to object
                    // Empty default when the column holds no XML.
                    LessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                    if (!string.IsNullOrEmpty(LessonDetail.SeriesList))
                    {
                        // Series come nested in one XML column; student counts are then parsed for
                        // each series.
                        LessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(LessonDetail.SeriesList);
                        if (LessonViewModel.SeriesList.Count > 0)
                        {
                            foreach (AdvancedSeriesViewModel _SeriesList in LessonViewModel.SeriesList)
                            {
                                #region Series Student Counts
                                string StudentCounts = _SeriesList.SeriesStudentsCount;
                                if (!string.IsNullOrEmpty(StudentCounts))
                                {
                                    int i = 0;
                                    // Each series' SeriesStudentsCount string splits the same way
                                    // as in the row-based methods; a non-numeric part throws and
                                    // returns error 101.
                                    foreach (string _Item in StudentCounts.Split('-'))
                                    {
                                        if (i == 0)
                                            _SeriesList.ApprovedStudents = Convert.ToInt32(_Item);
                                        if (i == 1)
                                            _SeriesList.PendingStudent = Convert.ToInt32(_Item);
                                        if (i == 2)
                                            _SeriesList.RejectedStudents = Convert.ToInt32(_Item);
                                        i++;
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion

                    #region Deserilize lesson SoundCloud tracks and assign to object
                    // Track and video lists become empty lists when their columns are empty.
                    if (!string.IsNullOrEmpty(LessonDetail.SoundCloudTrackList))
                        LessonViewModel.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(LessonDetail.SoundCloudTrackList);
                    else
                        LessonViewModel.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                    #endregion

                    #region Deserilize lesson YouTube video and assign to object
                    if (!string.IsNullOrEmpty(LessonDetail.YouTubeVideoList))
                        LessonViewModel.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(LessonDetail.YouTubeVideoList);
                    else
                        LessonViewModel.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                    #endregion
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new AdvancedLessonViewModel();
                _Response.Result_value = LessonViewModel;
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get Listed Task List
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetListedTaskList(CommonPagingFilterRequest<TaskFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetListedTaskList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>>();
            try
            {
                #region Get Task List
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The leading true is a fixed flag passed on every call from this method.
                ObjectResult<USP_GetListedTaskList_Result> _Result = _dbContext.USP_GetListedTaskList(true, 
                                                                                                        UserId, 
                                                                                                        _Request.Filter.Status, 
                                                                                                        _Request.PageIndex, 
                                                                                                        PageSize, 
                                                                                                        TotalRecords);
                List<TaskViewModel> _TaskList = new List<TaskViewModel>();
                if (_Result != null)
                {
                    // One task per row, kept in row order.
                    foreach (USP_GetListedTaskList_Result item in _Result)
                    {
                        var _Task = new TaskViewModel();
                        // Id becomes TaskId; LessonId and SeriesId convert null to 0.
                        _Task.TaskId = item.Id;
                        _Task.LessonId = Convert.ToInt64(item.LessonId);
                        _Task.SeriesId = Convert.ToInt64(item.SeriesId);
                        // AssignedToId and AssignedToName describe the student the task is
                        // assigned to.
                        _Task.StudentId = item.AssignedToId;
                        _Task.StudentName = item.AssignedToName;
                        _Task.StudentProfilePicURL = item.ProfilePicURL;
                        // The student's picture URLs are included here; GetMyTaskList leaves them
                        // out.
                        _Task.StudentProfilePicURL_T = item.ProfileImageURL_T;
                        _Task.Title = item.Title;
                        // Start and due dates are ints; nulls become 0.
                        _Task.StartDate = Convert.ToInt32(item.StartDate);
                        _Task.DueDate = Convert.ToInt32(item.DueDate);

                        // SampleLinks, replies and rating are XML strings. Null or empty ones
                        // leave the properties at their model defaults.
                        if (!string.IsNullOrEmpty(item.SampleLinks))
                            _Task.SampleLinks = GenericSerializer.XMLDeserializer<List<string>>(Convert.ToString(item.SampleLinks));
                        // Status is copied without conversion.
                        _Task.Status = item.Status;

                        if (!string.IsNullOrEmpty(item.TaskReplyList))
                            _Task.Replies = GenericSerializer.XMLDeserializer<List<TaskReplyViewModel>>(Convert.ToString(item.TaskReplyList));

                        // Only the first rating in the deserialized list is kept. An empty list
                        // throws, giving error 101.
                        if (!string.IsNullOrEmpty(item.UserRating))
                            _Task.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating))[0];

                        _TaskList.Add(_Task);
                    }
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<TaskViewModel>>();
                _Response.Result_value.SearchResult = _TaskList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting task list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get Details to create task
        /// </summary>
        public CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> GetDetailsForCreateTask(long UserId)
        {
            logger.Info("Data Access Layer: GetDetailsForCreateTask function called.");
            CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>> _Response = new CommonServiceResponse<List<TaskLessonSeriesStudentViewModel>>();
            try
            {
                #region Get Details
                // Only the caller's UserId is sent.
                ObjectResult<USP_GetDetailsToCreateTask_Result> _Result = _dbContext.USP_GetDetailsToCreateTask(UserId);
                // Receives only lessons that end up with at least one student across their series.
                List<TaskLessonSeriesStudentViewModel> _TaskSeriesStudentList = new List<TaskLessonSeriesStudentViewModel>();
                if (_Result != null)
                {
                    // Each row is one lesson with its series as XML.
                    foreach (USP_GetDetailsToCreateTask_Result item in _Result)
                    {
                        #region Forming objects
                        TaskLessonSeriesStudentViewModel _TaskSeriesStudentData = new TaskLessonSeriesStudentViewModel();
                        _TaskSeriesStudentData.LessonId = item.LessonId;
                        _TaskSeriesStudentData.LessonName = item.LessonName;
                        // Empty default, replaced by the deserialized series when the lesson is
                        // kept.
                        _TaskSeriesStudentData.SeriesList = new List<TaskLessonSeriesViewModel>();
                        // A lesson whose SeriesList column is null or empty is skipped entirely
                        // and never reaches the result.
                        if (!string.IsNullOrEmpty(item.SeriesList))
                        {
                            var _TaskLessonSeriesViewModel = GenericSerializer.XMLDeserializer<List<TaskLessonSeriesViewModel>>(Convert.ToString(item.SeriesList));

                            // Each series' StudentList string is expanded into SeriesStudentList
                            // entries.
                            foreach (TaskLessonSeriesViewModel seriesItem in _TaskLessonSeriesViewModel)
                            {
                                // A series with no StudentList text gets a fresh empty list.
                                if (!string.IsNullOrEmpty(seriesItem.StudentList))
                                {
                                    // StudentList holds comma-separated "id_name" entries. For
                                    // example, "12_Name,30_Other" gives ids 12 and 30. Empty
                                    // pieces, such as those from a trailing comma, are skipped.
                                    foreach (string StudentItem in seriesItem.StudentList.Split(','))
                                    {

                                        if (!string.IsNullOrEmpty(StudentItem))
                                        {
                                            // Each entry is split on '_' and only parts 0 and 1
                                            // are used, so a name that itself contains '_' is cut
                                            // at its first underscore. An entry with no '_'
                                            // throws.
                                            seriesItem.SeriesStudentList.Add(new TaskSeriesStudentViewModel
                                            {
                                                StudentId = Convert.ToInt64(StudentItem.Split('_')[0]),
                                                StudentName = StudentItem.Split('_')[1]
                                            });
                                        }
                                    }
                                }
                                else
                                    seriesItem.SeriesStudentList = new List<TaskSeriesStudentViewModel>();
                            }
                            // Series with no students stay in the returned list as long as at
                            // least one sibling series has students.
                            if (_TaskLessonSeriesViewModel.Where(s => s.SeriesStudentList.Count > 0).Count() > 0)
                            {
                                // The lesson keeps all its series, including those with no
                                // students.
                                _TaskSeriesStudentData.SeriesList = _TaskLessonSeriesViewModel;
                                _TaskSeriesStudentList.Add(_TaskSeriesStudentData);
                            }
                        }
                        #endregion

                    }
                }
                #endregion

                #region Response
                // An empty list is a valid success when no lesson qualifies.
                _Response.Result = ResultType.Success;
                _Response.Result_value = _TaskSeriesStudentList;
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting details." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to List Task
        /// </summary>
        public CommonServiceResponse<bool> ListTask(TaskBasicViewModel _Request, long UserId, string IPAddress,out string NotificationIds)
        {
            logger.Info("Data Access Layer: ListTask function called.");
            // On failure the out value stays empty, so the caller receives no ids.
            NotificationIds = string.Empty;
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                // The NotificationIds output is a single string, handed back as is through the out
                // parameter.
                ObjectParameter _NotificationIds = new ObjectParameter("NotificationIds", typeof(string));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SampleLinks = string.Empty;
                
                // Sample links are sent as UTF-16 XML; null sends an empty string.
                if (_Request.SampleLinks != null)
                    SampleLinks = GenericSerializer.XMLSerializeObjectUTF16<List<string>>(_Request.SampleLinks);

                    // AssignToIds is passed unchanged, together with the lesson, series, title,
                    // dates and IP address.
                    _dbContext.USP_CreateStudentTask(UserId,
                                                    _Request.LessonId,
                                                    _Request.SeriesId,
                                                    _Request.AssignToIds,
                                                    _Request.Title,
                                                    _Request.StartDate,
                                                    _Request.DueDate,
                                                    SampleLinks,
                                                    IPAddress,
                                                    _Result,
                                                    _NotificationIds,
                                                    _ErrorCode,
                                                    _ErrorText);
                
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    // Convert.ToString of the output gives the procedure's string, read only on
                    // success.
                    NotificationIds = Convert.ToString(_NotificationIds.Value);
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in list task." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Update Task
        /// </summary>
        public CommonServiceResponse<bool> UpdateTask(TaskBasicViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateTask function called.");
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SampleLinks = string.Empty;

                if (_Request.SampleLinks != null)
                    SampleLinks = GenericSerializer.XMLSerializeObjectUTF16<List<string>>(_Request.SampleLinks);

                    // Convert.ToInt64 turns AssignToIds into the single assignee id this procedure
                    // takes, while ListTask passes AssignToIds through unchanged; a string that is
                    // not one number throws and gives error 101.
                    _dbContext.USP_UpdateStudentTask(UserId,
                                                        _Request.TaskId,
                                                        _Request.LessonId,
                                                        _Request.SeriesId,
                                                        Convert.ToInt64(_Request.AssignToIds),
                                                        _Request.Title,
                                                        _Request.StartDate,
                                                        _Request.DueDate,
                                                        SampleLinks,
                                                        _Result,
                                                        _ErrorCode,
                                                        _ErrorText);
                
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in update task." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Close Task
        /// </summary>
        public CommonServiceResponse<bool> CloseTask(TaskReplyViewModel _TaskReplyViewModel, long UserId,out long NotificationId)
        {
            logger.Info("Data Access Layer: CloseTask function called.");
            // Defaults to 0 so failure paths report no notification.
            NotificationId = 0;
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                    // Only the task id and the closing comment come from the reply model.
                    _dbContext.USP_CloseTask(UserId,
                                            _TaskReplyViewModel.TaskId,
                                            _TaskReplyViewModel.Comment,
                                            _Result,
                                            _NotificationId,
                                            _ErrorCode,
                                            _ErrorText);
                
                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    // NotificationId is read only on success.
                    NotificationId = Convert.ToInt64(_NotificationId.Value);
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in close task." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Delete Task
        /// </summary>
        public CommonServiceResponse<bool> DeleteTask(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Business Logic engine: DeleteTask function called.");
            var _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));

                 // Unlike DeleteLesson and DeleteSeries, success comes from the Result output, and
                 // failures carry the procedure's own ErrorCode and ErrorText.
                 _dbContext.USP_DeleteTask(UserId, _Request.ModuleId, _Result, _ErrorCode, _ErrorText);

                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in delete task." };
            }

            return _Response;
        }


        /// <summary>
        ///  Data Access Layer method to Get details of My Lesson of type and current user
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(CommonPagingFilterRequest<int> _Request, int type, long UserId)
        {
            logger.Info("Data Access Layer: GetUserLessonList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();
            try
            {
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Sends the caller's UserId and the explicit type; the overload below sends type
                // 0, and GetUserLearningLessonList sends the filter's type for the filter's
                // UserId.
                ObjectResult<USP_GetMyLessonList_Result> LessonDetail = _dbContext.USP_GetMyLessonList(UserId, type, _Request.PageIndex, PageSize, TotalRecords);
                List<MyLessonViewModel> LessonViewModelList = new List<MyLessonViewModel>();
                if (LessonDetail != null)
                {
                    // No grouping: each row yields one lesson entry holding exactly one series, so
                    // rows sharing a LessonId stay separate entries.
                    foreach (USP_GetMyLessonList_Result item in LessonDetail)
                    {

                        var _MyLessonViewModel = new MyLessonViewModel();
                        var _AdvancedSeriesViewModel = new AdvancedSeriesViewModel();

                        #region Lesson Detail
                        // Every id here goes through Convert, so nulls become 0.
                        _MyLessonViewModel.LessonId = Convert.ToInt64(item.LessonId);
                        _MyLessonViewModel.CategoryId = Convert.ToInt32(item.CategoryId);
                        _MyLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _MyLessonViewModel.LessonName = item.LessonName;
                        _MyLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _MyLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);
                        _MyLessonViewModel.Description = item.Description;
                        _MyLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _MyLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;

                        // Convert.ToBoolean maps a null IsPrivateLesson to false.
                        if (Convert.ToBoolean(item.IsPrivateLesson) == true)
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        // These direct casts throw when the column is null, failing the whole
                        // page.
                        _MyLessonViewModel.Published = (bool)item.LDPublish;
                        _MyLessonViewModel.IsDeleted = (bool)item.LDIsDeleted;
                        _MyLessonViewModel.TeacherUserId = (long)item.UserId;
                        _MyLessonViewModel.TeacherId = (long)item.TeacherProfileId;
                        _MyLessonViewModel.TeacherName = item.TeacherName;
                        _MyLessonViewModel.TeacherProfilePicURL = item.ProfilePicURL;
                        _MyLessonViewModel.TeacherProfilePicURL_T = item.ProfileImageURL_T;
                        // AvgRating is copied as is.
                        _MyLessonViewModel.AvgRating = item.AvgRating;

                        // Only the first rating in the XML list is kept; an empty list throws and
                        // fails the page.
                        if (!string.IsNullOrEmpty(item.UserRating))
                            _MyLessonViewModel.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating))[0];

                        // Email and phone details are always created, even when the ids are 0.
                        // This differs from the teacher list methods.
                        _MyLessonViewModel.EmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.ContactEmailId),
                            EmailAddress = item.EmailAddress
                        };

                        _MyLessonViewModel.PhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.ContactPhoneId),
                            PhoneNumber = item.PhoneNo
                        };
                        logger.Info("4");
                        #endregion

                        #region Series Detail
                        // Series fields come from the same row as the lesson fields above.
                        _AdvancedSeriesViewModel.SeriesId = Convert.ToInt64(item.SeriesId);
                        _AdvancedSeriesViewModel.SeriesName = item.SeriesName;
                        _AdvancedSeriesViewModel.StartDate = Convert.ToInt32(item.SeriesStartDate);
                        _AdvancedSeriesViewModel.EndDate = Convert.ToInt32(item.SeriesEndDate);
                        _AdvancedSeriesViewModel.TimingFrom = Convert.ToInt32(item.TimingFrom);
                        _AdvancedSeriesViewModel.TimingEnd = Convert.ToInt32(item.TimingEnd);
                        _AdvancedSeriesViewModel.RepeatTypeId = Convert.ToInt32(item.RepeatTypeId);
                        logger.Info("5");
                        if (Convert.ToBoolean(item.Sun_Class) == true)
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Mon_Class) == true)
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Tue_Class) == true)
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Wed_Class) == true)
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.False;
                        logger.Info("6");
                        if (Convert.ToBoolean(item.Thu_Class) == true)
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Fri_Class) == true)
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Sat_Class) == true)
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.False;
                        logger.Info("7");
                        // Cost, discount and class total are direct casts, so a null in any of
                        // them fails the whole page with error 101.
                        _AdvancedSeriesViewModel.CostPerClass = (float)item.CostPerClass;
                        _AdvancedSeriesViewModel.SeriesCost = (float)item.SeriesCost;
                        _AdvancedSeriesViewModel.CurrencyId = Convert.ToInt32(item.CurrencyId);
                        _AdvancedSeriesViewModel.Discount = (float)item.Discount;
                        _AdvancedSeriesViewModel.TotalClass = (int)item.TotalClasses;
                        logger.Info("8");
                        // Beats values are read only when BeatsAccepted converts to true.
                        if (Convert.ToBoolean(item.BeatsAccepted) == true)
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.True;
                            _AdvancedSeriesViewModel.BeatsForClasses = (int)item.BeatsForClasses;
                            _AdvancedSeriesViewModel.BeatsPerClass = (float)item.BeatsPerClass;
                        }
                        else
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.False;
                        }
                        logger.Info("9");
                        // Convert.ToBoolean gives false for a null SDPublish, the same outcome as
                        // the explicit check in GetTeacherLessonList.
                        _AdvancedSeriesViewModel.Published = Convert.ToBoolean(item.SDPublish);
                        logger.Info("10");
                        #region Series Student Counts
                        string StudentCounts = item.SeriesStudentsCount;
                        if (!string.IsNullOrEmpty(StudentCounts))
                        {
                            int i = 0;
                            foreach (string _Item in StudentCounts.Split('-'))
                            {
                                if (i == 0)
                                    _AdvancedSeriesViewModel.ApprovedStudents = Convert.ToInt32(_Item);
                                if (i == 1)
                                    _AdvancedSeriesViewModel.PendingStudent = Convert.ToInt32(_Item);
                                if (i == 2)
                                    _AdvancedSeriesViewModel.RejectedStudents = Convert.ToInt32(_Item);
                                i++;
                            }
                        }
                        #endregion
                        logger.Info("11");
                        // LocationId is set for every series, 0 when null, separately from the
                        // location object below.
                        _AdvancedSeriesViewModel.LocationId = Convert.ToInt64(item.LocationId);

                        // Only null is excluded here. A LocationId of 0 still builds a location,
                        // and null coordinates then throw.
                        if (item.LocationId != null)
                        {
                            _AdvancedSeriesViewModel.SeriesLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(item.LocationId),
                                CountryID = Convert.ToInt32(item.CountryId),
                                CountryName = item.CountryName,
                                StateID = Convert.ToInt32(item.StateId),
                                StateName = item.StateName,
                                CityID = Convert.ToInt32(item.CityId),
                                City = item.City,
                                Street = item.Street,
                                Zip = item.Zip,
                                Latitude = item.Latitude.Value,
                                Logitude = item.Logitude.Value
                            };
                        }

                        // A null SDIsDeleted becomes false.
                        _AdvancedSeriesViewModel.IsDeleted = Convert.ToBoolean(item.SDIsDeleted);
                        // Request status fields come from the same row; nulls become 0.
                        _AdvancedSeriesViewModel.SeriesRequestStatus = new SeriesRequestStatusViewModel
                        {
                            JoinedRequestId = Convert.ToInt64(item.UserJoinedSeriesId),
                            RequestStatus = Convert.ToInt32(item.Status),
                            RequestDate = Convert.ToInt32(item.RequestDate),
                            RejectedDate = Convert.ToInt32(item.RejectedDate),
                            ApprovedDate = Convert.ToInt32(item.ApprovedDate),
                            DroppedDate = Convert.ToInt32(item.DroppedDate),
                            DroppedBy = Convert.ToInt64(item.DroppedBy),
                            DroppedReason = item.DroppedReason
                        };
                        // A null TopicId becomes 0.
                        _AdvancedSeriesViewModel.TopicId = Convert.ToInt64(item.TopicId);

                        // A new one-item list is created for each row.
                        _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        _MyLessonViewModel.SeriesList.Add(_AdvancedSeriesViewModel);
                        #endregion

                        LessonViewModelList.Add(_MyLessonViewModel);
                    }
                }

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<MyLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting my lesson list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of My Lesson of current user
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetMyLessonList(CommonPagingFilterRequest<string> _Request,long UserId)
        {
            logger.Info("Data Access Layer: GetUserLessonList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();
            try
            {
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Same procedure with the type fixed at 0; the request's string Filter is not
                // sent.
                ObjectResult<USP_GetMyLessonList_Result> LessonDetail = _dbContext.USP_GetMyLessonList(UserId, 0, _Request.PageIndex, PageSize, TotalRecords);
                List<MyLessonViewModel> LessonViewModelList = new List<MyLessonViewModel>();
                if (LessonDetail != null)
                {
                    foreach (USP_GetMyLessonList_Result item in LessonDetail)
                    {
                        
                        // Row mapping is the same as in the typed overload.
                        var _MyLessonViewModel = new MyLessonViewModel();
                        var _AdvancedSeriesViewModel = new AdvancedSeriesViewModel();

                        #region Lesson Detail
                        _MyLessonViewModel.LessonId = Convert.ToInt64(item.LessonId);
                        _MyLessonViewModel.CategoryId = Convert.ToInt32(item.CategoryId);
                        _MyLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _MyLessonViewModel.LessonName = item.LessonName;
                        _MyLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _MyLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);
                        _MyLessonViewModel.Description = item.Description;
                        _MyLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _MyLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;

                        if (Convert.ToBoolean(item.IsPrivateLesson) == true)
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        // Direct casts: a null publish flag, deleted flag, user id or profile id
                        // throws and fails the page.
                        _MyLessonViewModel.Published = (bool)item.LDPublish;
                        _MyLessonViewModel.IsDeleted = (bool)item.LDIsDeleted;
                        _MyLessonViewModel.TeacherUserId = (long)item.UserId;
                        _MyLessonViewModel.TeacherId = (long)item.TeacherProfileId;
                        _MyLessonViewModel.TeacherName = item.TeacherName;
                        _MyLessonViewModel.TeacherProfilePicURL = item.ProfilePicURL;
                        _MyLessonViewModel.TeacherProfilePicURL_T = item.ProfileImageURL_T;
                        _MyLessonViewModel.AvgRating = item.AvgRating;

                        if (!string.IsNullOrEmpty(item.UserRating))
                            _MyLessonViewModel.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating))[0];

                        _MyLessonViewModel.EmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.ContactEmailId),
                            EmailAddress = item.EmailAddress
                        };

                        _MyLessonViewModel.PhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.ContactPhoneId),
                            PhoneNumber = item.PhoneNo
                        };
                        logger.Info("4");
                        #endregion

                        #region Series Detail
                        _AdvancedSeriesViewModel.SeriesId = Convert.ToInt64(item.SeriesId);
                        _AdvancedSeriesViewModel.SeriesName = item.SeriesName;
                        _AdvancedSeriesViewModel.StartDate = Convert.ToInt32(item.SeriesStartDate);
                        _AdvancedSeriesViewModel.EndDate = Convert.ToInt32(item.SeriesEndDate);
                        _AdvancedSeriesViewModel.TimingFrom = Convert.ToInt32(item.TimingFrom);
                        _AdvancedSeriesViewModel.TimingEnd = Convert.ToInt32(item.TimingEnd);
                        _AdvancedSeriesViewModel.RepeatTypeId = Convert.ToInt32(item.RepeatTypeId);
                        logger.Info("5");
                        if (Convert.ToBoolean(item.Sun_Class) == true)
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Mon_Class) == true)
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Tue_Class) == true)
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Wed_Class) == true)
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.False;
                        logger.Info("6");
                        if (Convert.ToBoolean(item.Thu_Class) == true)
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Fri_Class) == true)
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Sat_Class) == true)
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.False;
                        logger.Info("7");
                        // Cost fields use direct casts here too, so any null one fails the page.
                        _AdvancedSeriesViewModel.CostPerClass = (float)item.CostPerClass;
                        _AdvancedSeriesViewModel.SeriesCost = (float)item.SeriesCost;
                        _AdvancedSeriesViewModel.CurrencyId = Convert.ToInt32(item.CurrencyId);
                        _AdvancedSeriesViewModel.Discount = (float)item.Discount;
                        _AdvancedSeriesViewModel.TotalClass = (int)item.TotalClasses;
                        logger.Info("8");
                        if (Convert.ToBoolean(item.BeatsAccepted) == true)
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.True;
                            _AdvancedSeriesViewModel.BeatsForClasses = (int)item.BeatsForClasses;
                            _AdvancedSeriesViewModel.BeatsPerClass = (float)item.BeatsPerClass;
                        }
                        else
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.False;
                        }
                        logger.Info("9");
                        _AdvancedSeriesViewModel.Published = Convert.ToBoolean(item.SDPublish);
                        logger.Info("10");
                        #region Series Student Counts
                        string StudentCounts = item.SeriesStudentsCount;
                        if (!string.IsNullOrEmpty(StudentCounts))
                        {
                            int i = 0;
                            foreach (string _Item in StudentCounts.Split('-'))
                            {
                                if (i == 0)
                                    _AdvancedSeriesViewModel.ApprovedStudents = Convert.ToInt32(_Item);
                                if (i == 1)
                                    _AdvancedSeriesViewModel.PendingStudent = Convert.ToInt32(_Item);
                                if (i == 2)
                                    _AdvancedSeriesViewModel.RejectedStudents = Convert.ToInt32(_Item);
                                i++;
                            }
                        }
                        #endregion
                        logger.Info("11");
                        _AdvancedSeriesViewModel.LocationId = Convert.ToInt64(item.LocationId);

                        if (item.LocationId != null)
                        {
                            _AdvancedSeriesViewModel.SeriesLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(item.LocationId),
                                CountryID = Convert.ToInt32(item.CountryId),
                                CountryName = item.CountryName,
                                StateID = Convert.ToInt32(item.StateId),
                                StateName = item.StateName,
                                CityID = Convert.ToInt32(item.CityId),
                                City = item.City,
                                Street = item.Street,
                                Zip = item.Zip,
                                Latitude = item.Latitude.Value,
                                Logitude = item.Logitude.Value
                            };
                        }

                        _AdvancedSeriesViewModel.IsDeleted = Convert.ToBoolean(item.SDIsDeleted);
                        _AdvancedSeriesViewModel.SeriesRequestStatus = new SeriesRequestStatusViewModel
                        {
                            JoinedRequestId = Convert.ToInt64(item.UserJoinedSeriesId),
                            RequestStatus = Convert.ToInt32(item.Status),
                            RequestDate = Convert.ToInt32(item.RequestDate),
                            RejectedDate = Convert.ToInt32(item.RejectedDate),
                            ApprovedDate = Convert.ToInt32(item.ApprovedDate),
                            DroppedDate = Convert.ToInt32(item.DroppedDate),
                            DroppedBy = Convert.ToInt64(item.DroppedBy),
                            DroppedReason = item.DroppedReason
                        };
                        _AdvancedSeriesViewModel.TopicId = Convert.ToInt64(item.TopicId);

                        _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        _MyLessonViewModel.SeriesList.Add(_AdvancedSeriesViewModel);
                        #endregion

                        LessonViewModelList.Add(_MyLessonViewModel);
                    }
                }

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<MyLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting my lesson list." };
            }

            return _Response;
        }


        /// <summary>
        ///  Data Access Layer method to Get My Task List
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> GetMyTaskList(CommonPagingFilterRequest<TaskFilterViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetMyTaskList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<TaskViewModel>>>();
            try
            {
                #region Get Task List
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // No leading flag here, unlike GetListedTaskList; only UserId, the filter's Status
                // and PageIndex are sent with the two outputs.
                ObjectResult<USP_GetMyTaskList_Result> _Result = _dbContext.USP_GetMyTaskList(UserId, 
                                                                                                _Request.Filter.Status, 
                                                                                                _Request.PageIndex, 
                                                                                                PageSize, 
                                                                                                TotalRecords);
                List<TaskViewModel> _TaskList = new List<TaskViewModel>();
                if (_Result != null)
                {
                    // One task per row, row order kept.
                    foreach (USP_GetMyTaskList_Result item in _Result)
                    {
                        var _Task = new TaskViewModel();
                        _Task.TaskId = item.Id;
                        _Task.LessonId = Convert.ToInt64(item.LessonId);
                        _Task.SeriesId = Convert.ToInt64(item.SeriesId);
                        // Student picture URLs are not set here.
                        _Task.StudentId = item.AssignedToId;
                        _Task.StudentName = item.AssignedToName;
                        _Task.Title = item.Title;
                        _Task.StartDate = Convert.ToInt32(item.StartDate);
                        _Task.DueDate = Convert.ToInt32(item.DueDate);

                        // Sample links and replies deserialize only when their columns hold text.
                        if (!string.IsNullOrEmpty(item.SampleLinks))
                            _Task.SampleLinks = GenericSerializer.XMLDeserializer<List<string>>(Convert.ToString(item.SampleLinks));
                        _Task.Status = item.Status;

                        if (!string.IsNullOrEmpty(item.TaskReplyList))
                            _Task.Replies = GenericSerializer.XMLDeserializer<List<TaskReplyViewModel>>(Convert.ToString(item.TaskReplyList));

                        // Keeps the first rating of the XML list; an empty list throws and fails
                        // the page.
                        if (!string.IsNullOrEmpty(item.UserRating))
                            _Task.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating))[0];

                        _TaskList.Add(_Task);
                    }
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<TaskViewModel>>();
                _Response.Result_value.SearchResult = _TaskList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting task list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Submit Task
        /// </summary>
        public CommonServiceResponse<bool> SubmitTask(TaskReplyViewModel _Request, long UserId, string IPAddress,out long NotificationId)
        {
            logger.Info("Data Access Layer: SubmitTask function called.");
            // Defaults to 0 so every failure path reports no notification.
            NotificationId = 0;
            CommonServiceResponse<bool> _Response = new CommonServiceResponse<bool>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(int));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                string SampleLinks = string.Empty;

                // Sample links serialize to UTF-16 XML; null sends an empty string.
                if(_Request.SampleLinks!=null)
                    SampleLinks = GenericSerializer.XMLSerializeObjectUTF16<List<string>>(_Request.SampleLinks);

                // Sends the task id, reply comment, links and IP address with four outputs.
                _dbContext.USP_SubmitTaskReply(UserId,
                                                _Request.TaskId,
                                                _Request.Comment,
                                                SampleLinks,
                                                IPAddress,
                                                _Result,
                                                _NotificationId,
                                                _ErrorCode,
                                                _ErrorText);

                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    // NotificationId is set only here, after success.
                    NotificationId = Convert.ToInt64(_NotificationId.Value);
                    _Response.Result_value = true;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in submit task." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Series Join Request
        /// </summary>
        public CommonServiceResponse<SeriesRequestStatusViewModel> SeriesRequest(SeriesRequestViewModel _Request, long UserId,out long NotificationId)
        {
            logger.Info("Data Access Layer: SeriesRequest function called.");
            // Left at 0 unless a successful call returns a non-null notification id.
            NotificationId = 0;
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            try
            {
                ObjectParameter _Result = new ObjectParameter("Result", typeof(long));
                ObjectParameter _NotificationId = new ObjectParameter("NotificationId", typeof(long));
                ObjectParameter _ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter _ErrorText = new ObjectParameter("ErrorText", typeof(string));
                // These outputs carry the join request's resulting state and are read only on
                // success.
                ObjectParameter UserJoinedSeriesId = new ObjectParameter("UserJoinedSeriesId", typeof(long));
                ObjectParameter Status = new ObjectParameter("Status", typeof(int));
                ObjectParameter RequestDate = new ObjectParameter("RequestDate", typeof(int));
                ObjectParameter RejectedDate = new ObjectParameter("RejectedDate", typeof(int));
                ObjectParameter ApprovedDate = new ObjectParameter("ApprovedDate", typeof(int));
                ObjectParameter DroppedDate = new ObjectParameter("DroppedDate", typeof(int));
                ObjectParameter DroppedBy = new ObjectParameter("DroppedBy", typeof(long));
                ObjectParameter DroppedReason = new ObjectParameter("DroppedReason", typeof(string));

                // RequestType is cast to int for the procedure; the dropped message is sent with
                // the lesson, series, student series and student user ids.
                _dbContext.USP_RequestForSeries(UserId,
                                                _Request.LessonId,
                                                _Request.SeriesId,
                                                _Request.StudentSeriesId,
                                                _Request.StudentUserId,
                                                (int)_Request.RequestType,
                                                _Request.DroppedMessage,
                                                _Result,
                                                _NotificationId,
                                                UserJoinedSeriesId,
                                                Status,
                                                RequestDate,
                                                RejectedDate,
                                                ApprovedDate,
                                                DroppedDate,
                                                DroppedBy,
                                                DroppedReason,
                                                _ErrorCode,
                                                _ErrorText);

                if (Convert.ToInt32(_Result.Value) > 0)
                {
                    #region Response
                    _Response.Result = ResultType.Success;
                    var _data = new SeriesRequestStatusViewModel();
                    // JoinedRequestId, RequestStatus and RequestDate are converted without a
                    // DBNull check, unlike the optional fields below.
                    _data.JoinedRequestId = Convert.ToInt64(UserJoinedSeriesId.Value);
                    _data.RequestStatus = Convert.ToInt32(Status.Value);
                    _data.RequestDate = Convert.ToInt32(RequestDate.Value);
                    // Output values may come back as DBNull. Each optional field is converted only
                    // when present, so absent dates stay at the model default instead of throwing.
                    if (_NotificationId.Value != DBNull.Value && _NotificationId.Value != null)
                        NotificationId = Convert.ToInt64(_NotificationId.Value);
                    if (RejectedDate.Value != DBNull.Value && RejectedDate.Value != null)
                        _data.RejectedDate = Convert.ToInt32(RejectedDate.Value);
                    if (ApprovedDate.Value != DBNull.Value && ApprovedDate.Value != null)
                        _data.ApprovedDate = Convert.ToInt32(ApprovedDate.Value);
                    if (DroppedDate.Value != DBNull.Value && DroppedDate.Value != null)
                        _data.DroppedDate = Convert.ToInt32(DroppedDate.Value);
                    if (DroppedBy.Value != DBNull.Value && DroppedBy.Value != null)
                        _data.DroppedBy = Convert.ToInt32(DroppedBy.Value);
                    // Convert.ToString turns DBNull into an empty string, so DroppedReason is
                    // never null on success.
                    _data.DroppedReason = Convert.ToString(DroppedReason.Value);

                    _Response.Result_value = new SeriesRequestStatusViewModel();
                    _Response.Result_value = _data;
                    #endregion
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = Convert.ToInt32(_ErrorCode.Value), ErrorText = Convert.ToString(_ErrorText.Value) };
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error occurred in operation." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Lesson List for redeem beat with media
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetLessonList_RedeemBeat(CommonPagingFilterRequest<int> _Request,long UserId)
        {
            logger.Info("Data Access Layer: GetLessonList_RedeemBeat function called.");
            var _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            try
            {
                #region Temp
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Only UserId and PageIndex are sent; the request's int Filter is not.
                ObjectResult<USP_GetLessonListForRedeemBeat_Result> LessonDetail = _dbContext.USP_GetLessonListForRedeemBeat(UserId, _Request.PageIndex, PageSize, TotalRecords);

                List<AdvancedLessonViewModel> LessonViewModelList = new List<AdvancedLessonViewModel>();
                if (LessonDetail != null)
                {
                    // Each row is a complete lesson with nested series, track and video XML, as in
                    // GetUserLessonList, plus teacher fields.
                    foreach (USP_GetLessonListForRedeemBeat_Result item in LessonDetail)
                    {
                        #region Lesson Detail
                        logger.Info("1");
                        var _AdvancedLessonViewModel = new AdvancedLessonViewModel();
                        _AdvancedLessonViewModel.LessonId = item.LessonId;
                        _AdvancedLessonViewModel.LessonName = item.LessonName;
                        _AdvancedLessonViewModel.Description = item.Description;
                        _AdvancedLessonViewModel.CategoryId = item.CategoryId;
                        _AdvancedLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _AdvancedLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _AdvancedLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);

                        if (item.IsPrivateLesson == true)
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        _AdvancedLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _AdvancedLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;
                        _AdvancedLessonViewModel.Published = item.LDPublish;
                        logger.Info("2");
                        // Direct cast: a null TeacherProfileId throws and fails the page.
                        _AdvancedLessonViewModel.TeacherId = (long)item.TeacherProfileId;
                        _AdvancedLessonViewModel.TeacherName = item.TeacherName;

                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        #endregion

                        #region Deserilize lesson series list and assign to object
                        // Empty default when the series column holds no XML.
                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        if (!string.IsNullOrEmpty(item.SeriesList))
                        {
                            _AdvancedLessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(item.SeriesList);
                            if (_AdvancedLessonViewModel.SeriesList.Count > 0)
                            {
                                foreach (AdvancedSeriesViewModel _SeriesList in _AdvancedLessonViewModel.SeriesList)
                                {
                                    #region Series Student Counts
                                    string StudentCounts = _SeriesList.SeriesStudentsCount;
                                    if (!string.IsNullOrEmpty(StudentCounts))
                                    {
                                        int i = 0;
                                        // Splits each series' count string; an empty or
                                        // non-numeric part throws.
                                        foreach (string _Item in StudentCounts.Split('-'))
                                        {
                                            if (i == 0)
                                                _SeriesList.ApprovedStudents = Convert.ToInt32(_Item);
                                            if (i == 1)
                                                _SeriesList.PendingStudent = Convert.ToInt32(_Item);
                                            if (i == 2)
                                                _SeriesList.RejectedStudents = Convert.ToInt32(_Item);
                                            i++;
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion

                        #region Deserilize lesson SoundCloud tracks and assign to object
                        // Track and video columns fall back to empty lists.
                        if(!string.IsNullOrEmpty(item.SoundCloudTrackList))
                            _AdvancedLessonViewModel.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(item.SoundCloudTrackList);
                        else
                            _AdvancedLessonViewModel.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                        #endregion

                        #region Deserilize lesson YouTube video and assign to object
                        if (!string.IsNullOrEmpty(item.YouTubeVideoList))
                            _AdvancedLessonViewModel.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(item.YouTubeVideoList);
                        else
                            _AdvancedLessonViewModel.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                        #endregion

                        LessonViewModelList.Add(_AdvancedLessonViewModel);
                    }
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<AdvancedLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                // PageIndex echoes the request.
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting lesson list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get lesson list of user with media for user teaching
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>> GetUserTeachingLessonList(CommonPagingFilterRequest<UserLessonDetailViewModel> _Request)
        {
            logger.Info("Data Access Layer: GetUserLessonList function called.");
            var _Response = new CommonServiceResponse<CommonPagingResultContainer<List<AdvancedLessonViewModel>>>();
            try
            {
                #region Temp
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The user comes from the filter, not from a caller argument; this method has no
                // UserId parameter.
                ObjectResult<USP_GetUserTeachingLessonList_Result> LessonDetail = _dbContext.USP_GetUserTeachingLessonList(_Request.Filter.UserId, _Request.PageIndex, PageSize, TotalRecords);

                List<AdvancedLessonViewModel> LessonViewModelList = new List<AdvancedLessonViewModel>();
                if (LessonDetail != null)
                {
                    // One lesson per row with nested XML lists.
                    foreach (USP_GetUserTeachingLessonList_Result item in LessonDetail)
                    {
                        #region Lesson Detail
                        logger.Info("1");
                        var _AdvancedLessonViewModel = new AdvancedLessonViewModel();
                        _AdvancedLessonViewModel.LessonId = item.LessonId;
                        _AdvancedLessonViewModel.LessonName = item.LessonName;
                        _AdvancedLessonViewModel.Description = item.Description;
                        _AdvancedLessonViewModel.CategoryId = item.CategoryId;
                        _AdvancedLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _AdvancedLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _AdvancedLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);

                        if (item.IsPrivateLesson == true)
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _AdvancedLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        _AdvancedLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _AdvancedLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;
                        _AdvancedLessonViewModel.Published = item.LDPublish;
                        logger.Info("2");
                        // A null TeacherProfileId fails the cast and the whole page.
                        _AdvancedLessonViewModel.TeacherId = (long)item.TeacherProfileId;
                        _AdvancedLessonViewModel.TeacherName = item.TeacherName;

                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        #endregion

                        #region Deserilize lesson series list and assign to object
                        _AdvancedLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        if (!string.IsNullOrEmpty(item.SeriesList))
                        {
                            _AdvancedLessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(item.SeriesList);
                            if (_AdvancedLessonViewModel.SeriesList.Count > 0)
                            {
                                foreach (AdvancedSeriesViewModel _SeriesList in _AdvancedLessonViewModel.SeriesList)
                                {
                                    #region Series Student Counts
                                    string StudentCounts = _SeriesList.SeriesStudentsCount;
                                    if (!string.IsNullOrEmpty(StudentCounts))
                                    {
                                        int i = 0;
                                        foreach (string _Item in StudentCounts.Split('-'))
                                        {
                                            if (i == 0)
                                                _SeriesList.ApprovedStudents = Convert.ToInt32(_Item);
                                            if (i == 1)
                                                _SeriesList.PendingStudent = Convert.ToInt32(_Item);
                                            if (i == 2)
                                                _SeriesList.RejectedStudents = Convert.ToInt32(_Item);
                                            i++;
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion

                        #region Deserilize lesson SoundCloud tracks and assign to object
                        if (!string.IsNullOrEmpty(item.SoundCloudTrackList))
                            _AdvancedLessonViewModel.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(item.SoundCloudTrackList);
                        else
                            _AdvancedLessonViewModel.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                        #endregion

                        #region Deserilize lesson YouTube video and assign to object
                        if (!string.IsNullOrEmpty(item.YouTubeVideoList))
                            _AdvancedLessonViewModel.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(item.YouTubeVideoList);
                        else
                            _AdvancedLessonViewModel.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                        #endregion
                        // A null LessonRating becomes 0.
                        _AdvancedLessonViewModel.AvgRating = Convert.ToSingle(item.LessonRating);

                        LessonViewModelList.Add(_AdvancedLessonViewModel);
                    }
                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<AdvancedLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<AdvancedLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting lesson list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of My Learning Lesson of type and current user
        /// </summary>       
        public CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> GetUserLearningLessonList(CommonPagingFilterRequest<UserLessonDetailViewModel> _Request)
        {
            logger.Info("Data Access Layer: GetUserLearningLessonList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>> _Response = new CommonServiceResponse<CommonPagingResultContainer<List<MyLessonViewModel>>>();
            try
            {
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The filter supplies both the user and the type; the same procedure as
                // GetMyLessonList is used.
                ObjectResult<USP_GetMyLessonList_Result> LessonDetail = _dbContext.USP_GetMyLessonList(_Request.Filter.UserId, _Request.Filter.Type, _Request.PageIndex, PageSize, TotalRecords);
                List<MyLessonViewModel> LessonViewModelList = new List<MyLessonViewModel>();
                if (LessonDetail != null)
                {
                    foreach (USP_GetMyLessonList_Result item in LessonDetail)
                    {

                        // One lesson entry with one series per row, as in GetMyLessonList.
                        var _MyLessonViewModel = new MyLessonViewModel();
                        var _AdvancedSeriesViewModel = new AdvancedSeriesViewModel();

                        #region Lesson Detail
                        _MyLessonViewModel.LessonId = Convert.ToInt64(item.LessonId);
                        _MyLessonViewModel.CategoryId = Convert.ToInt32(item.CategoryId);
                        _MyLessonViewModel.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        _MyLessonViewModel.LessonName = item.LessonName;
                        _MyLessonViewModel.LevelId = Convert.ToInt32(item.LessonLevelId);
                        _MyLessonViewModel.GroupId = Convert.ToInt32(item.AgeGroupId);
                        _MyLessonViewModel.Description = item.Description;
                        _MyLessonViewModel.LessonPicURL = item.LessonPicUrl;
                        _MyLessonViewModel.LessonPicURL_T = item.LessonPicUrl_T;

                        if (Convert.ToBoolean(item.IsPrivateLesson) == true)
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        // Direct casts here throw on null and fail the page.
                        _MyLessonViewModel.Published = (bool)item.LDPublish;
                        _MyLessonViewModel.IsDeleted = (bool)item.LDIsDeleted;
                        _MyLessonViewModel.TeacherUserId = (long)item.UserId;
                        _MyLessonViewModel.TeacherId = (long)item.TeacherProfileId;
                        _MyLessonViewModel.TeacherName = item.TeacherName;
                        _MyLessonViewModel.TeacherProfilePicURL = item.ProfilePicURL;
                        _MyLessonViewModel.TeacherProfilePicURL_T = item.ProfileImageURL_T;
                        _MyLessonViewModel.AvgRating = item.AvgRating;

                        if (!string.IsNullOrEmpty(item.UserRating))
                            _MyLessonViewModel.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating))[0];

                        // Email and phone objects are always built, even when the ids convert to
                        // 0.
                        _MyLessonViewModel.EmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.ContactEmailId),
                            EmailAddress = item.EmailAddress
                        };

                        _MyLessonViewModel.PhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.ContactPhoneId),
                            PhoneNumber = item.PhoneNo
                        };
                        logger.Info("4");
                        #endregion

                        #region Series Detail
                        _AdvancedSeriesViewModel.SeriesId = Convert.ToInt64(item.SeriesId);
                        _AdvancedSeriesViewModel.SeriesName = item.SeriesName;
                        _AdvancedSeriesViewModel.StartDate = Convert.ToInt32(item.SeriesStartDate);
                        _AdvancedSeriesViewModel.EndDate = Convert.ToInt32(item.SeriesEndDate);
                        _AdvancedSeriesViewModel.TimingFrom = Convert.ToInt32(item.TimingFrom);
                        _AdvancedSeriesViewModel.TimingEnd = Convert.ToInt32(item.TimingEnd);
                        _AdvancedSeriesViewModel.RepeatTypeId = Convert.ToInt32(item.RepeatTypeId);
                        logger.Info("5");
                        if (Convert.ToBoolean(item.Sun_Class) == true)
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SunClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Mon_Class) == true)
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.MonClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Tue_Class) == true)
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.TueClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Wed_Class) == true)
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.WedClass = IsYesNo.False;
                        logger.Info("6");
                        if (Convert.ToBoolean(item.Thu_Class) == true)
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.ThuClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Fri_Class) == true)
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.FriClass = IsYesNo.False;

                        if (Convert.ToBoolean(item.Sat_Class) == true)
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.True;
                        else
                            _AdvancedSeriesViewModel.SatClass = IsYesNo.False;
                        logger.Info("7");
                        // Direct casts on the cost fields throw on null.
                        _AdvancedSeriesViewModel.CostPerClass = (float)item.CostPerClass;
                        _AdvancedSeriesViewModel.SeriesCost = (float)item.SeriesCost;
                        _AdvancedSeriesViewModel.CurrencyId = Convert.ToInt32(item.CurrencyId);
                        _AdvancedSeriesViewModel.Discount = (float)item.Discount;
                        _AdvancedSeriesViewModel.TotalClass = (int)item.TotalClasses;
                        logger.Info("8");
                        if (Convert.ToBoolean(item.BeatsAccepted) == true)
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.True;
                            _AdvancedSeriesViewModel.BeatsForClasses = (int)item.BeatsForClasses;
                            _AdvancedSeriesViewModel.BeatsPerClass = (float)item.BeatsPerClass;
                        }
                        else
                        {
                            _AdvancedSeriesViewModel.BeatsAccepted = IsYesNo.False;
                        }
                        logger.Info("9");
                        _AdvancedSeriesViewModel.Published = Convert.ToBoolean(item.SDPublish);
                        logger.Info("10");
                        #region Series Student Counts
                        string StudentCounts = item.SeriesStudentsCount;
                        if (!string.IsNullOrEmpty(StudentCounts))
                        {
                            int i = 0;
                            foreach (string _Item in StudentCounts.Split('-'))
                            {
                                if (i == 0)
                                    _AdvancedSeriesViewModel.ApprovedStudents = Convert.ToInt32(_Item);
                                if (i == 1)
                                    _AdvancedSeriesViewModel.PendingStudent = Convert.ToInt32(_Item);
                                if (i == 2)
                                    _AdvancedSeriesViewModel.RejectedStudents = Convert.ToInt32(_Item);
                                i++;
                            }
                        }
                        #endregion
                        logger.Info("11");
                        _AdvancedSeriesViewModel.LocationId = Convert.ToInt64(item.LocationId);

                        // Only a null LocationId skips the location object.
                        if (item.LocationId != null)
                        {
                            _AdvancedSeriesViewModel.SeriesLocation = new UserLocationViewModel
                            {
                                AddressID = Convert.ToInt64(item.LocationId),
                                CountryID = Convert.ToInt32(item.CountryId),
                                CountryName = item.CountryName,
                                StateID = Convert.ToInt32(item.StateId),
                                StateName = item.StateName,
                                CityID = Convert.ToInt32(item.CityId),
                                City = item.City,
                                Street = item.Street,
                                Zip = item.Zip,
                                Latitude = item.Latitude.Value,
                                Logitude = item.Logitude.Value
                            };
                        }

                        _AdvancedSeriesViewModel.IsDeleted = Convert.ToBoolean(item.SDIsDeleted);
                        _AdvancedSeriesViewModel.SeriesRequestStatus = new SeriesRequestStatusViewModel
                        {
                            JoinedRequestId = Convert.ToInt64(item.UserJoinedSeriesId),
                            RequestStatus = Convert.ToInt32(item.Status),
                            RequestDate = Convert.ToInt32(item.RequestDate),
                            RejectedDate = Convert.ToInt32(item.RejectedDate),
                            ApprovedDate = Convert.ToInt32(item.ApprovedDate),
                            DroppedDate = Convert.ToInt32(item.DroppedDate),
                            DroppedBy = Convert.ToInt64(item.DroppedBy),
                            DroppedReason = item.DroppedReason
                        };
                        _AdvancedSeriesViewModel.TopicId = Convert.ToInt64(item.TopicId);

                        _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        _MyLessonViewModel.SeriesList.Add(_AdvancedSeriesViewModel);
                        #endregion

                        LessonViewModelList.Add(_MyLessonViewModel);
                    }
                }

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new CommonPagingResultContainer<List<MyLessonViewModel>>();
                _Response.Result_value.SearchResult = new List<MyLessonViewModel>();
                _Response.Result_value.SearchResult = LessonViewModelList;
                _Response.Result_value.PageIndex = _Request.PageIndex;
                _Response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                _Response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting my lesson list." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get Task Detail
        /// </summary>
        public CommonServiceResponse<TaskViewModel> GetTaskDetail(TaskFilterViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTaskDetail function called.");
            CommonServiceResponse<TaskViewModel> _Response = new CommonServiceResponse<TaskViewModel>();
            try
            {
                #region Get Task List

                // No matching task gives Success with an empty TaskViewModel.
                USP_GetTaskDetail_Result Details = _dbContext.USP_GetTaskDetail(UserId, _Request.TaskId).FirstOrDefault();
                // Returned even when no row exists.
                var _Task = new TaskViewModel();
                if (Details != null)
                {
                    // Id becomes TaskId; the other ids convert null to 0.
                    _Task.TaskId = Details.Id;
                    _Task.LessonId = Convert.ToInt64(Details.LessonId);
                    _Task.SeriesId = Convert.ToInt64(Details.SeriesId);
                    _Task.StudentId = Details.AssignedToId;
                    _Task.StudentName = Details.AssignedToName;
                    _Task.StudentProfilePicURL = Details.ProfilePicURL;
                    _Task.StudentProfilePicURL_T = Details.ProfileImageURL_T;
                    _Task.Title = Details.Title;
                    _Task.StartDate = Convert.ToInt32(Details.StartDate);
                    _Task.DueDate = Convert.ToInt32(Details.DueDate);

                    // Sample links, replies and rating deserialize only when their columns hold
                    // text.
                    if (!string.IsNullOrEmpty(Details.SampleLinks))
                        _Task.SampleLinks = GenericSerializer.XMLDeserializer<List<string>>(Convert.ToString(Details.SampleLinks));
                    _Task.Status = Details.Status;

                    if (!string.IsNullOrEmpty(Details.TaskReplyList))
                        _Task.Replies = GenericSerializer.XMLDeserializer<List<TaskReplyViewModel>>(Convert.ToString(Details.TaskReplyList));

                    // Only the first rating is kept; an empty list throws and gives error 101.
                    if (!string.IsNullOrEmpty(Details.UserRating))
                        _Task.UserRating = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(Details.UserRating))[0];

                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new TaskViewModel();
                _Response.Result_value = _Task;
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting task detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get status of student series
        /// </summary>
        public CommonServiceResponse<SeriesRequestStatusViewModel> GetStudentSeriesRequestStatus(SeriesStudentsRequestViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetTaskDetail function called.");
            CommonServiceResponse<SeriesRequestStatusViewModel> _Response = new CommonServiceResponse<SeriesRequestStatusViewModel>();
            try
            {
                #region Get status

                // No matching row gives Success with an empty status model.
                USP_GetStudentSeriesStatus_Result Details = _dbContext.USP_GetStudentSeriesStatus(UserId, _Request.UserJoinedSeriesId).FirstOrDefault();
                var _Status = new SeriesRequestStatusViewModel();
                if (Details != null)
                {
                    // UserJoinedSeriesId is copied directly as the request id.
                    _Status.JoinedRequestId = Details.UserJoinedSeriesId;
                    // Status and RequestDate convert null to 0; the other dates, DroppedBy and
                    // DroppedReason are copied as they are.
                    _Status.RequestStatus = Convert.ToInt32(Details.Status);
                    _Status.RequestDate = Convert.ToInt32(Details.RequestDate);
                    _Status.RejectedDate = Details.RejectedDate;
                    _Status.ApprovedDate = Details.ApprovedDate;
                    _Status.DroppedDate = Details.DroppedDate;
                    _Status.DroppedBy = Details.DroppedBy;
                    _Status.DroppedReason = Details.DroppedReason;

                }
                #endregion

                #region Response
                _Response.Result = ResultType.Success;
                _Response.Result_value = new SeriesRequestStatusViewModel();
                _Response.Result_value = _Status;
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting student request status." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Lesson
        /// </summary>
        public CommonServiceResponse<MyLessonViewModel> GetPromoteLessonDetail(PromoteLessonNotificationViewModel _Request,long UserId)
        {
            logger.Info("Data Access Layer: GetPromoteLessonDetail function called.");
            CommonServiceResponse<MyLessonViewModel> _Response = new CommonServiceResponse<MyLessonViewModel>();
            try
            {
                #region Temp
                // First row only, looked up by the caller and the request's LessonId.
                USP_GetPromoteLessonDetail_Result LessonDetail = _dbContext.USP_GetPromoteLessonDetail(UserId, _Request.LessonId).FirstOrDefault();

                var _MyLessonViewModel = new MyLessonViewModel();
                // Unlike GetSeriesRequestStatusDetail there is no LessonId check; a row is mapped
                // whatever its id, and no row still gives Success with an empty model.
                if (LessonDetail != null)
                {
                    #region Lesson Detail
                    _MyLessonViewModel.LessonId = LessonDetail.LessonId;
                    _MyLessonViewModel.LessonName = LessonDetail.LessonName;
                    _MyLessonViewModel.Description = LessonDetail.Description;
                    _MyLessonViewModel.CategoryId = LessonDetail.CategoryId;
                    _MyLessonViewModel.SubCategoryId = Convert.ToInt32(LessonDetail.SubCategoryId);
                    _MyLessonViewModel.LevelId = Convert.ToInt32(LessonDetail.LessonLevelId);
                    _MyLessonViewModel.GroupId = Convert.ToInt32(LessonDetail.AgeGroupId);

                    if (LessonDetail.IsPrivateLesson == true)
                        _MyLessonViewModel.IsLessonPrivate = IsYesNo.True;
                    else
                        _MyLessonViewModel.IsLessonPrivate = IsYesNo.False;

                    _MyLessonViewModel.LessonPicURL = LessonDetail.LessonPicUrl;
                    _MyLessonViewModel.LessonPicURL_T = LessonDetail.LessonPicUrl_T;
                    _MyLessonViewModel.Published = LessonDetail.LDPublish;
                    // TeacherUserId is copied directly; TeacherProfileId is cast and throws when
                    // null.
                    _MyLessonViewModel.TeacherUserId = LessonDetail.UserId;
                    _MyLessonViewModel.TeacherId = (long)LessonDetail.TeacherProfileId;
                    _MyLessonViewModel.TeacherName = LessonDetail.TeacherName;
                    _MyLessonViewModel.TeacherProfilePicURL = LessonDetail.ProfilePicURL;
                    _MyLessonViewModel.TeacherProfilePicURL_T = LessonDetail.ProfileImageURL_T;
                    _MyLessonViewModel.AvgRating = LessonDetail.AvgRating;

                    // Email and phone details are always built, with ids converted null to 0.
                    _MyLessonViewModel.EmailDetail = new UserEmailIdViewModel
                    {
                        EmailAddressID = Convert.ToInt64(LessonDetail.ContactEmailId),
                        EmailAddress = LessonDetail.EmailAddress
                    };

                    _MyLessonViewModel.PhoneDetail = new UserPhoneViewModel
                    {
                        PhoneID = Convert.ToInt64(LessonDetail.ContactPhoneId),
                        PhoneNumber = LessonDetail.PhoneNo
                    };
                    logger.Info("2");
                    _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                    #endregion

                    #region Deserilize lesson series list and assign to object
                    _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                    // Series come from XML, each carrying its own request fields.
                    if (!string.IsNullOrEmpty(LessonDetail.SeriesList))
                    {
                        _MyLessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(LessonDetail.SeriesList);
                        if (_MyLessonViewModel.SeriesList.Count > 0)
                        {
                            foreach (AdvancedSeriesViewModel _SeriesList in _MyLessonViewModel.SeriesList)
                            {
                                #region Series Request Status
                                // A request status object is built only for series with a positive
                                // JoinedRequestId; the others keep whatever SeriesRequestStatus
                                // the XML gave them.
                                if (_SeriesList.JoinedRequestId > 0)
                                {
                                    _SeriesList.SeriesRequestStatus = new SeriesRequestStatusViewModel
                                    {
                                        JoinedRequestId = Convert.ToInt64(_SeriesList.JoinedRequestId),
                                        RequestStatus = Convert.ToInt32(_SeriesList.RequestStatus),
                                        RequestDate = Convert.ToInt32(_SeriesList.RequestDate),
                                        RejectedDate = Convert.ToInt32(_SeriesList.RejectedDate),
                                        ApprovedDate = Convert.ToInt32(_SeriesList.ApprovedDate),
                                        DroppedDate = Convert.ToInt32(_SeriesList.DroppedDate),
                                        DroppedBy = Convert.ToInt64(_SeriesList.DroppedBy),
                                        DroppedReason = _SeriesList.DroppedReason
                                    };
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
                #endregion

                #region Response
                // Success on both paths, found or not.
                _Response.Result = ResultType.Success;
                _Response.Result_value = new MyLessonViewModel();
                _Response.Result_value = _MyLessonViewModel;
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting lesson detail." };
            }

            return _Response;
        }

        /// <summary>
        ///  Data Access Layer method to Get details of Series Request Status Detail
        /// </summary>
        public CommonServiceResponse<MyLessonViewModel> GetSeriesRequestStatusDetail(PromoteLessonNotificationViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetSeriesRequestStatusDetail function called.");
            CommonServiceResponse<MyLessonViewModel> _Response = new CommonServiceResponse<MyLessonViewModel>();
            try
            {
                #region Temp
                // Looks up by caller, series and joined request; only the first row is used.
                USP_GetSeriesRequestStatusDetail_Result LessonDetail = _dbContext.USP_GetSeriesRequestStatusDetail(UserId, _Request.SeriesId, _Request.UserJoinedSeriesId).FirstOrDefault();

                var _MyLessonViewModel = new MyLessonViewModel();
                if (LessonDetail != null)
                {
                    // A row with LessonId 0 or less is treated as not found, the same as no row at
                    // all.
                    if (LessonDetail.LessonId > 0)
                    {
                        #region Lesson Detail
                        _MyLessonViewModel.LessonId = Convert.ToInt64(LessonDetail.LessonId);
                        _MyLessonViewModel.LessonName = LessonDetail.LessonName;
                        _MyLessonViewModel.Description = LessonDetail.Description;
                        _MyLessonViewModel.CategoryId = Convert.ToInt32(LessonDetail.CategoryId);
                        _MyLessonViewModel.SubCategoryId = Convert.ToInt32(LessonDetail.SubCategoryId);
                        _MyLessonViewModel.LevelId = Convert.ToInt32(LessonDetail.LessonLevelId);
                        _MyLessonViewModel.GroupId = Convert.ToInt32(LessonDetail.AgeGroupId);

                        if (LessonDetail.IsPrivateLesson == true)
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.True;
                        else
                            _MyLessonViewModel.IsLessonPrivate = IsYesNo.False;

                        _MyLessonViewModel.LessonPicURL = LessonDetail.LessonPicUrl;
                        _MyLessonViewModel.LessonPicURL_T = LessonDetail.LessonPicUrl_T;
                        // These direct casts throw when their columns are null, giving error 101.
                        _MyLessonViewModel.Published = (bool)(LessonDetail.LDPublish);
                        _MyLessonViewModel.IsDeleted = (bool)(LessonDetail.LDIsDeleted);
                        _MyLessonViewModel.TeacherUserId = (long)(LessonDetail.UserId);
                        _MyLessonViewModel.TeacherId = (long)(LessonDetail.TeacherProfileId);
                        _MyLessonViewModel.TeacherName = LessonDetail.TeacherName;
                        _MyLessonViewModel.TeacherProfilePicURL = LessonDetail.ProfilePicURL;
                        _MyLessonViewModel.TeacherProfilePicURL_T = LessonDetail.ProfileImageURL_T;
                        _MyLessonViewModel.AvgRating = LessonDetail.AvgRating;

                        _MyLessonViewModel.EmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(LessonDetail.ContactEmailId),
                            EmailAddress = LessonDetail.EmailAddress
                        };

                        _MyLessonViewModel.PhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(LessonDetail.ContactPhoneId),
                            PhoneNumber = LessonDetail.PhoneNo
                        };
                        logger.Info("2");
                        _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        #endregion

                        #region Deserilize lesson series list and assign to object
                        _MyLessonViewModel.SeriesList = new List<AdvancedSeriesViewModel>();
                        if (!string.IsNullOrEmpty(LessonDetail.SeriesList))
                        {
                            _MyLessonViewModel.SeriesList = GenericSerializer.XMLDeserializer<List<AdvancedSeriesViewModel>>(LessonDetail.SeriesList);
                            if (_MyLessonViewModel.SeriesList.Count > 0)
                            {
                                foreach (AdvancedSeriesViewModel _SeriesList in _MyLessonViewModel.SeriesList)
                                {
                                    #region Series Request Status
                                    // Same positive JoinedRequestId rule as
                                    // GetPromoteLessonDetail, but this status also carries
                                    // DroppedType and DroppedByName.
                                    if (_SeriesList.JoinedRequestId > 0)
                                    {
                                        _SeriesList.SeriesRequestStatus = new SeriesRequestStatusViewModel
                                        {
                                            JoinedRequestId = Convert.ToInt64(_SeriesList.JoinedRequestId),
                                            RequestStatus = Convert.ToInt32(_SeriesList.RequestStatus),
                                            RequestDate = Convert.ToInt32(_SeriesList.RequestDate),
                                            RejectedDate = Convert.ToInt32(_SeriesList.RejectedDate),
                                            ApprovedDate = Convert.ToInt32(_SeriesList.ApprovedDate),
                                            DroppedDate = Convert.ToInt32(_SeriesList.DroppedDate),
                                            DroppedBy = Convert.ToInt64(_SeriesList.DroppedBy),
                                            DroppedType = Convert.ToInt32(_SeriesList.DroppedType),
                                            DroppedByName = _SeriesList.DroppedByName,
                                            DroppedReason = _SeriesList.DroppedReason
                                        };
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion

                        #region Response
                        // Success only on this path, with a row whose LessonId is positive.
                        _Response.Result = ResultType.Success;
                        _Response.Result_value = new MyLessonViewModel();
                        _Response.Result_value = _MyLessonViewModel;
                        #endregion
                    }
                    else
                    {
                        _Response.Result = ResultType.Error;
                        _Response.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                    }
                }
                else
                {
                    _Response.Result = ResultType.Error;
                    _Response.Error_value = new CommonCustomError { ErrorCode = 112, ErrorText = "Data not found." };
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                _Response.Result = ResultType.Error;
                _Response.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in getting lesson detail." };
            }

            return _Response;
        }


        #endregion
    }
}
