/*
 * Creates and updates teacher profiles, adds lessons and adds series for a caller identified by an
 * authentication token, passing the built view models to the learning business layer.
 * CreateTeacherProfile, UpdateTeacherProfile and AddLesson read a multipart form stream and share
 * one path: log the form fields with the token masked, read named text fields, copy the first
 * uploaded file into memory when the request calls for it, check the token, build the model, run
 * business validation, upload the image through the media layer, then call the create or update
 * method. Validation runs before the upload, so a rejected request uploads no image. These three
 * methods return error 102 with the validation message, error 101 when the upload fails or any
 * exception is thrown, and the token check's own code and text when the token is rejected.
 * AddSeries takes an already typed request and only checks the token before calling the business
 * layer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Web;

using System.ServiceModel.Activation;

using PrivoRo.Models.Learn;

using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Common;

using System.Web;
using PrivoRo.BusinessLayer.Media;
using PrivoRo.Models.Media;
using PrivoRo.BusinessLayer.Learn;

using NLog;
using HttpMultipartParser;

namespace PrivoRo.Services
{
    public partial class CMService : ICMService
    {
        #region Teacher

        /// <summary>
        /// Returns the response of _LearnBL.CreateTeacherProfile when every step succeeds. Any
        /// exception thrown while parsing or converting fields is caught below and becomes Result 0
        /// with error 101. For example, a non-numeric ExpertiseId ends there.
        /// </summary>
        public CommonServiceResponse<long> CreateTeacherProfile(Stream _Request)
        {
            logger.Info("CMService: CreateTeacherProfile");
            CommonServiceResponse<long> _Result = new CommonServiceResponse<long>();
            try
            {
                logger.Info("1");
                // The parser reads the multipart body from the request stream when it is
                // constructed. Text fields are then taken from parser.Parameters and uploaded
                // files from parser.Files.
                var parser = new HttpMultipartParser.MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                foreach (var obj in parser.Parameters)
                {
                    // Logs every form field by name and value but prints asterisks for the token's
                    // value, so the token never reaches the log. Every other field, contact ids
                    // included, is logged as sent.
                    logger.Info("parameter: " + obj.Name + " : " + (obj.Name == "AuthenticationToken" ? "***" : obj.Data));
                }
                logger.Info("parameter end");
                logger.Info("2");
                // The numbered log lines between field reads are progress markers, so the log
                // shows how far a failing request got.
                string _AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                string _TeacherName = parser.GetParameterValue("TeacherName");
                logger.Info("4");
                string _Description = parser.GetParameterValue("Description");
                logger.Info("5");
                string _TeachingSince = parser.GetParameterValue("TeachingSince");
                logger.Info("6");
                string _ExpertiseId = parser.GetParameterValue("ExpertiseId");
                logger.Info("7");
                string _ContactEmailId = parser.GetParameterValue("ContactEmailId");
                logger.Info("8");
                string _ContactPhoneId = parser.GetParameterValue("ContactPhoneId");
                logger.Info("9");
                string _IsOpenForPrivateLesson = parser.GetParameterValue("IsOpenForPrivateLesson");
                logger.Info("10");
                string _Skills = parser.GetParameterValue("Skills");
                logger.Info("11");
                // UseProfilePic set to 1 keeps the existing profile picture. Set to 0, it means an
                // uploaded file may replace it. Convert.ToInt32 of a null string returns 0, so a
                // missing field counts as 0, while an empty string throws and is caught as error
                // 101.
                string _UseProfilePic = parser.GetParameterValue("UseProfilePic");
                logger.Info("12");
                string _FileName = string.Empty;
                string _ContentType = string.Empty;
                byte[] _FileContents = null;
                // Only the first file part is read, and only when UseProfilePic is 0 and that part
                // has data. In every other case _FileContents stays null and the upload step below
                // is skipped.
                if (Convert.ToInt32(_UseProfilePic) == 0 && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    FilePart _File = parser.Files.First();
                    logger.Info("13");
                    _FileName = _File.FileName;
                    logger.Info("14");
                    _ContentType = _File.ContentType;
                    logger.Info("15");
                    Stream _FileData = _File.Data;
                    logger.Info("16");
                    // Copies the uploaded stream into a byte array, because the media upload
                    // request carries the contents as bytes.
                    _FileContents = ToByteArray(_FileData);
                    logger.Info("17");
                }

                #region common

                // A Result greater than 0 means the token was accepted. Result_value is then
                // passed as the second argument to both the media upload and the business-layer
                // create call.
                CommonServiceResponse<long> _Response = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);
                if (_Response.Result > 0)
                {
                    // An empty or missing TeachingSince becomes null rather than 0. ExpertiseId is
                    // converted without a check, so a missing value gives 0. The two flags map 1
                    // to Yes and any other number, including a missing field, to No.
                    CreateUpdateTeacherProfileViewModel _TeacherProfile = new CreateUpdateTeacherProfileViewModel
                    {
                        TeacherName = _TeacherName,
                        Brief = _Description,
                        TeachingSince = string.IsNullOrEmpty(_TeachingSince) == false ? Convert.ToInt32(_TeachingSince) : (int?)null,
                        ExpertiseId = Convert.ToInt32(_ExpertiseId),
                        UseProfilePic = (Convert.ToInt32(_UseProfilePic) == 1 ? IsYesNo.Yes : IsYesNo.No),
                        IsOpenForPrivateLesson = (Convert.ToInt32(_IsOpenForPrivateLesson) == 1 ? IsYesNo.Yes : IsYesNo.No)
                    };
                    // The contact ids are set only when sent, so an absent id leaves the model's
                    // default in place instead of throwing on conversion.
                    if (string.IsNullOrEmpty(_ContactEmailId) == false)
                        _TeacherProfile.ContactEmailId = Convert.ToInt64(_ContactEmailId);
                    if (string.IsNullOrEmpty(_ContactPhoneId) == false)
                        _TeacherProfile.ContactPhoneId = Convert.ToInt64(_ContactPhoneId);
                    // Skills arrive as comma-separated category:subcategory pairs. For example,
                    // "3:12,5:7" gives two skills, (3,12) and (5,7). A pair without a colon, or an
                    // empty entry from a trailing comma, throws inside the loop and ends in the
                    // catch block as error 101.
                    if (string.IsNullOrEmpty(_Skills) == false)
                    {
                        _TeacherProfile.Skills = new List<TeacherSkillViewModel>();
                        foreach (var obj in _Skills.Split(','))
                        {
                            _TeacherProfile.Skills.Add(new TeacherSkillViewModel() { CategoryId = Convert.ToInt32(obj.Split(':')[0]), SubCategoryId = Convert.ToInt32(obj.Split(':')[1]) });
                        }
                    }
                    // The client address is stored on the model before validation, so both the
                    // validator and the create call receive it.
                    _TeacherProfile.IPAddress = GetClientAddress();
                    // The validator returns an empty string when it accepts the model. Any other
                    // text is sent back as error 102, and nothing is uploaded or created.
                    string _Message = _LearnBL.ValidateCreateTeacherProfileRequest(_TeacherProfile);
                    if (_Message != string.Empty)
                    {
                        _Result.Result = 0;
                        _Result.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = _Message };
                        return _Result;
                    }
                    // When no file was sent, this branch still runs and creation goes ahead
                    // without picture URLs.
                    if (Convert.ToInt32(_UseProfilePic) == 0)
                    {
                        _TeacherProfile.UseProfilePic = IsYesNo.No;
                        if (_FileContents != null)
                        {
                            //upload the image
                            UploadMediaRequest _UImg = new UploadMediaRequest();
                            _UImg.FileName = _FileName;
                            _UImg.FileContents = _FileContents;
                            _UImg.Module = CMModules.Article;
                            _UImg.GalleryType = GalleryType.Image;
                            _UImg.TypeOfMedia = MediaType.Image;
                            _UImg.ContentType = _ContentType;
                            // The upload must succeed before the profile is created. On failure
                            // the method returns error 101, and no profile is created.
                            UploadMediaResult _MediaResult = _MediaBL.UploadMedia(_UImg, _Response.Result_value);
                            if (_MediaResult.Result == true)
                            {
                                // Both the full image URL and the second URL returned by the media
                                // layer are copied to the profile.
                                _TeacherProfile.ProfilePicURL = _MediaResult.MediaURL;
                                _TeacherProfile.ProfilePicURL_T = _MediaResult.MediaURL_T;
                            }
                            else
                            {
                                _Result.Result = 0;
                                _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in creating the teacher profile." };
                                return _Result;
                            }
                        }
                    }
                    else
                    {
                        _TeacherProfile.UseProfilePic = IsYesNo.Yes;//use profile pic
                    }
                    // The business layer's response replaces _Result entirely, including its
                    // Result value and any error it sets.
                    _Result = _LearnBL.CreateTeacherProfile(_TeacherProfile, _Response.Result_value);
                }
                else
                {
                    _Result.Result = 0;
                    // A rejected token passes the token check's own error code and text straight
                    // through to the client.
                    _Result.Error_value = new CommonCustomError { ErrorCode = _Response.Error_value.ErrorCode, ErrorText = _Response.Error_value.ErrorText };
                    return _Result;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The full exception goes only to the log, and the client receives a fixed
                // message.
                logger.Error(ex);
                _Result.Result = 0;
                _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in creating the teacher profile." };
            }
            return _Result;
        }

        /// <summary>
        /// Follows the same path as CreateTeacherProfile, with two differences: a TeacherId field
        /// names the profile to change, and IsPicChanged replaces UseProfilePic to decide whether
        /// an uploaded file is used. Returns the response of _LearnBL.UpdateTeacherProfile on
        /// success.
        /// </summary>
        public CommonServiceResponse<bool> UpdateTeacherProfile(Stream _Request)
        {
            logger.Info("CMService: UpdateTeacherProfile");
            CommonServiceResponse<bool> _Result = new CommonServiceResponse<bool>();
            try
            {
                logger.Info("1");
                var parser = new HttpMultipartParser.MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                foreach (var obj in parser.Parameters)
                {
                    logger.Info("parameter: " + obj.Name + " : " + (obj.Name == "AuthenticationToken" ? "***" : obj.Data));
                }
                logger.Info("parameter end");
                logger.Info("2");
                string _AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                // TeacherId is converted with Convert.ToInt64 when the model is built, so a
                // missing field gives 0 and a non-numeric one ends as error 101.
                string _TeacherId = parser.GetParameterValue("TeacherId");
                logger.Info("3");
                string _TeacherName = parser.GetParameterValue("TeacherName");
                logger.Info("4");
                string _Description = parser.GetParameterValue("Description");
                logger.Info("5");
                string _TeachingSince = parser.GetParameterValue("TeachingSince");
                logger.Info("6");
                string _ExpertiseId = parser.GetParameterValue("ExpertiseId");
                logger.Info("7");
                string _ContactEmailId = parser.GetParameterValue("ContactEmailId");
                logger.Info("8");
                string _ContactPhoneId = parser.GetParameterValue("ContactPhoneId");
                logger.Info("9");
                string _IsOpenForPrivateLesson = parser.GetParameterValue("IsOpenForPrivateLesson");
                logger.Info("10");
                string _Skills = parser.GetParameterValue("Skills");
                logger.Info("11");
                string _IsPicChanged = parser.GetParameterValue("IsPicChanged");
                logger.Info("12");
                string _FileName = string.Empty;
                string _ContentType = string.Empty;
                byte[] _FileContents = null;
                // A file is read only when IsPicChanged is 1 and the first file part has data.
                // With IsPicChanged 0, any uploaded file is ignored.
                if (Convert.ToInt32(_IsPicChanged) == 1 && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    FilePart _File = parser.Files.First();
                    logger.Info("13");
                    _FileName = _File.FileName;
                    logger.Info("14");
                    _ContentType = _File.ContentType;
                    logger.Info("15");
                    Stream _FileData = _File.Data;
                    logger.Info("16");
                    _FileContents = ToByteArray(_FileData);
                    logger.Info("17");
                }

                #region common

                CommonServiceResponse<long> _Response = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);
                if (_Response.Result > 0)
                {
                    // UseProfilePic is not set on the update model. The picture is described only
                    // by IsPicChanged and, when an upload succeeds, by the two URLs.
                    CreateUpdateTeacherProfileViewModel _TeacherProfile = new CreateUpdateTeacherProfileViewModel
                    {
                        TeacherProfileId = Convert.ToInt64(_TeacherId),
                        TeacherName = _TeacherName,
                        Brief = _Description,
                        TeachingSince = string.IsNullOrEmpty(_TeachingSince) == false ? Convert.ToInt32(_TeachingSince) : (int?)null,
                        ExpertiseId = Convert.ToInt32(_ExpertiseId),
                        IsPicChanged = (Convert.ToInt32(_IsPicChanged) == 1 ? IsYesNo.Yes : IsYesNo.No),
                        IsOpenForPrivateLesson = (Convert.ToInt32(_IsOpenForPrivateLesson) == 1 ? IsYesNo.Yes : IsYesNo.No)
                    };
                    if (string.IsNullOrEmpty(_ContactEmailId) == false)
                        _TeacherProfile.ContactEmailId = Convert.ToInt64(_ContactEmailId);
                    if (string.IsNullOrEmpty(_ContactPhoneId) == false)
                        _TeacherProfile.ContactPhoneId = Convert.ToInt64(_ContactPhoneId);
                    if (string.IsNullOrEmpty(_Skills) == false)
                    {
                        _TeacherProfile.Skills = new List<TeacherSkillViewModel>();
                        foreach (var obj in _Skills.Split(','))
                        {
                            _TeacherProfile.Skills.Add(new TeacherSkillViewModel() { CategoryId = Convert.ToInt32(obj.Split(':')[0]), SubCategoryId = Convert.ToInt32(obj.Split(':')[1]) });
                        }
                    }
                    _TeacherProfile.IPAddress = GetClientAddress();
                    // Uses the update validator rather than the create one. An empty string again
                    // means accepted, and any other text returns error 102 before any upload.
                    string _Message = _LearnBL.ValidateUpdateTeacherProfileRequest(_TeacherProfile);
                    if (_Message != string.Empty)
                    {
                        _Result.Result = 0;
                        _Result.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = _Message };
                        return _Result;
                    }
                    // When IsPicChanged is 1 but no file data arrived, no upload runs and the
                    // update is sent with IsPicChanged set to Yes and no picture URLs.
                    if (Convert.ToInt32(_IsPicChanged) == 1)
                    {
                        if (_FileContents != null)
                        {
                            //upload the image
                            UploadMediaRequest _UImg = new UploadMediaRequest();
                            _UImg.FileName = _FileName;
                            _UImg.FileContents = _FileContents;
                            _UImg.Module = CMModules.Article;
                            _UImg.GalleryType = GalleryType.Image;
                            _UImg.TypeOfMedia = MediaType.Image;
                            _UImg.ContentType = _ContentType;
                            // A failed upload stops the update with error 101, so the profile is
                            // not changed.
                            UploadMediaResult _MediaResult = _MediaBL.UploadMedia(_UImg, _Response.Result_value);
                            if (_MediaResult.Result == true)
                            {
                                _TeacherProfile.ProfilePicURL = _MediaResult.MediaURL;
                                _TeacherProfile.ProfilePicURL_T = _MediaResult.MediaURL_T;
                            }
                            else
                            {
                                _Result.Result = 0;
                                _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating the teacher profile." };
                                return _Result;
                            }
                        }
                    }
                    // The update call's boolean response is returned as given by the business
                    // layer.
                    _Result = _LearnBL.UpdateTeacherProfile(_TeacherProfile, _Response.Result_value);
                }
                else
                {
                    _Result.Result = 0;
                    _Result.Error_value = new CommonCustomError { ErrorCode = _Response.Error_value.ErrorCode, ErrorText = _Response.Error_value.ErrorText };
                    return _Result;
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Result.Result = 0;
                _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in updating the teacher profile." };
            }
            return _Result;
        }

        #endregion

        #region Lesson

        /// <summary>
        /// Builds one lesson and the single series attached to it from the same form, then returns
        /// the response of _LearnBL.AddLesson. Any conversion or parsing exception ends as error
        /// 101.
        /// </summary>
        public CommonServiceResponse<long> AddLesson(Stream _Request)
        {
            logger.Info("CMService: AddLesson");
            CommonServiceResponse<long> _Result = new CommonServiceResponse<long>();
            try
            {
                logger.Info("1");
                var parser = new HttpMultipartParser.MultipartFormDataParser(_Request);
                logger.Info("parameter start");
                foreach (var obj in parser.Parameters)
                {
                    logger.Info("parameter: " + obj.Name + " : " + (obj.Name == "AuthenticationToken" ? "***" : obj.Data));
                }
                logger.Info("parameter end");
                logger.Info("2");
                string _AuthenticationToken = parser.GetParameterValue("AuthenticationToken");
                logger.Info("3");
                string _LessonName = parser.GetParameterValue("LessonName");
                logger.Info("4");
                string _Description = parser.GetParameterValue("Description");
                logger.Info("5");
                string _CategoryId = parser.GetParameterValue("CategoryId");
                logger.Info("6");
                string _SubCategoryId = parser.GetParameterValue("SubCategoryId");
                logger.Info("7");
                string _LevelId = parser.GetParameterValue("LevelId");
                logger.Info("8");
                string _GroupId = parser.GetParameterValue("GroupId");
                logger.Info("9");
                string _IsLessonPrivate = parser.GetParameterValue("IsLessonPrivate");
                // SeriesName and the fields after it describe the one series created together with
                // the lesson.
                string _SeriesName = parser.GetParameterValue("SeriesName");
                logger.Info("10");
                string _LocationId = parser.GetParameterValue("LocationId");
                logger.Info("11");
                string _StartDate = parser.GetParameterValue("StartDate");
                logger.Info("12");
                string _EndDate = parser.GetParameterValue("EndDate");
                // From this point the progress marker stays at 12, so a failure among the
                // schedule, cost and beats fields shows in the log only as following the last 12.
                logger.Info("12");
                string _TimingFrom = parser.GetParameterValue("TimingFrom");
                logger.Info("12");
                string _TimingEnd = parser.GetParameterValue("TimingEnd");
                logger.Info("12");
                string _RepeatTypeId = parser.GetParameterValue("RepeatTypeId");
                logger.Info("12");
                string _ClassesDays = parser.GetParameterValue("ClassesDays");
                logger.Info("12");
                string _CostPerClass = parser.GetParameterValue("CostPerClass");
                logger.Info("12");
                string _SeriesCost = parser.GetParameterValue("SeriesCost");
                logger.Info("12");
                string _CurrencyId = parser.GetParameterValue("CurrencyId");
                logger.Info("12");
                string _Discount = parser.GetParameterValue("Discount");
                logger.Info("12");
                string _TotalClass = parser.GetParameterValue("TotalClass");
                logger.Info("12");
                string _BeatsAccepted = parser.GetParameterValue("BeatsAccepted");
                logger.Info("12");
                string _BeatsForClasses = parser.GetParameterValue("BeatsForClasses");
                logger.Info("12");
                string _BeatsPerClass = parser.GetParameterValue("BeatsPerClass");
                string _FileName = string.Empty;
                string _ContentType = string.Empty;
                byte[] _FileContents = null;
                // Unlike the teacher methods, no flag controls the upload. Any non-empty first
                // file part becomes the lesson picture, and Files is also checked for null before
                // use.
                if (parser.Files != null && parser.Files.Count > 0 && parser.Files.First().Data.Length > 0)
                {
                    FilePart _File = parser.Files.First();
                    logger.Info("13");
                    _FileName = _File.FileName;
                    logger.Info("14");
                    _ContentType = _File.ContentType;
                    logger.Info("15");
                    Stream _FileData = _File.Data;
                    logger.Info("16");
                    _FileContents = ToByteArray(_FileData);
                    logger.Info("17");
                }

                #region common

                CommonServiceResponse<long> _Response = _UserBL.IsAuthenticationTokenValid(_AuthenticationToken);
                if (_Response.Result > 0)
                {
                    // CategoryId, LevelId and GroupId are converted without checks, so a missing
                    // field gives 0 and an empty string throws. SubCategoryId is set only when
                    // sent.
                    CreateUpdateLessonViewModel _Lesson = new CreateUpdateLessonViewModel
                    {
                        LessonName = _LessonName,
                        Description = _Description,
                        CategoryId = Convert.ToInt32(_CategoryId),
                        LevelId = Convert.ToInt32(_LevelId),
                        GroupId = Convert.ToInt32(_GroupId),
                        IsLessonPrivate = (Convert.ToInt32(_IsLessonPrivate) == 1 ? IsYesNo.Yes : IsYesNo.No),
                    };
                    if (string.IsNullOrEmpty(_SubCategoryId) == false)
                        _Lesson.SubCategoryId = Convert.ToInt32(_SubCategoryId);
                    // All seven day flags start at No and are switched on from ClassesDays below.
                    // The location, date, time and repeat fields are converted to numbers here,
                    // and a missing one gives 0.
                    SeriesViewModel _Series = new SeriesViewModel
                    {
                        SeriesName = _SeriesName,
                        LocationId = Convert.ToInt64(_LocationId),
                        StartDate = Convert.ToInt32(_StartDate),
                        EndDate = Convert.ToInt32(_EndDate),
                        TimingFrom = Convert.ToInt32(_TimingFrom),
                        TimingEnd = Convert.ToInt32(_TimingEnd),
                        RepeatTypeId = Convert.ToInt32(_RepeatTypeId),
                        SunClass = IsYesNo.No,
                        MonClass = IsYesNo.No,
                        TueClass = IsYesNo.No,
                        WedClass = IsYesNo.No,
                        ThuClass = IsYesNo.No,
                        FriClass = IsYesNo.No,
                        SatClass = IsYesNo.No
                    };
                    // ClassesDays is a comma list of day numbers, where 1 is Sunday and 7 is
                    // Saturday. For example, "2,4" sets MonClass and WedClass. Numbers outside 1
                    // to 7 match no flag and are skipped, and a repeated number just sets the same
                    // flag again.
                    if (string.IsNullOrEmpty(_ClassesDays) == false)
                    {
                        //lesson days working
                        foreach (string obj in _ClassesDays.Split(','))
                        {
                            if (Convert.ToInt32(obj) == 1)
                                _Series.SunClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 2)
                                _Series.MonClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 3)
                                _Series.TueClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 4)
                                _Series.WedClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 5)
                                _Series.ThuClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 6)
                                _Series.FriClass = IsYesNo.Yes;
                            if (Convert.ToInt32(obj) == 7)
                                _Series.SatClass = IsYesNo.Yes;
                        }
                    }
                    // The raw ClassesDays string is also stored, even when it is empty or null.
                    _Series.DaysPreference = _ClassesDays;
                    _Series.CostPerClass = (float)Convert.ToDouble(_CostPerClass);
                    _Series.SeriesCost = (float)Convert.ToDouble(_SeriesCost);
                    _Series.CurrencyId = Convert.ToInt32(_CurrencyId);
                    _Series.Discount = (float)Convert.ToDouble(_Discount);
                    _Series.TotalClass = Convert.ToInt32(_TotalClass);
                    // BeatsForClasses and BeatsPerClass are read only when BeatsAccepted is 1.
                    // Otherwise they keep their defaults, whatever values were sent.
                    if (Convert.ToInt32(_BeatsAccepted) == 1)
                    {
                        _Series.BeatsAccepted = IsYesNo.Yes;
                        _Series.BeatsForClasses = Convert.ToInt32(_BeatsForClasses);
                        _Series.BeatsPerClass = (float)Convert.ToDouble(_BeatsPerClass);
                    }
                    else
                    {
                        _Series.BeatsAccepted = IsYesNo.No;
                    }
                    _Lesson.IPAddress = GetClientAddress();
                    // SeriesDetail is a list, but this method always places exactly the one series
                    // built above in it.
                    _Lesson.SeriesDetail = new List<SeriesViewModel>();
                    _Lesson.SeriesDetail.Add(_Series);
                    // The whole lesson, with its series, is validated before any image is
                    // uploaded. A non-empty message returns error 102.
                    string _Message = _LearnBL.ValidateAddLessonRequest(_Lesson);
                    if (_Message != string.Empty)
                    {
                        _Result.Result = 0;
                        _Result.Error_value = new CommonCustomError { ErrorCode = 102, ErrorText = _Message };
                        return _Result;
                    }
                    // The lesson picture is optional. Without file data the lesson is added with
                    // no picture URLs.
                    if (_FileContents != null)
                    {
                        //upload the image
                        UploadMediaRequest _UImg = new UploadMediaRequest();
                        _UImg.FileName = _FileName;
                        _UImg.FileContents = _FileContents;
                        _UImg.Module = CMModules.Article;
                        _UImg.GalleryType = GalleryType.Image;
                        _UImg.TypeOfMedia = MediaType.Image;
                        _UImg.ContentType = _ContentType;
                        // A failed upload returns error 101, and the lesson is not added.
                        UploadMediaResult _MediaResult = _MediaBL.UploadMedia(_UImg, _Response.Result_value);
                        if (_MediaResult.Result == true)
                        {
                            _Lesson.LessonPicURL = _MediaResult.MediaURL;
                            _Lesson.LessonPicURL_T = _MediaResult.MediaURL_T;
                        }
                        else
                        {
                            _Result.Result = 0;
                            _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in creating the lesson." };
                            return _Result;
                        }
                    }
                    // The business layer's response, carrying the new lesson's value in
                    // Result_value on success, replaces _Result.
                    _Result = _LearnBL.AddLesson(_Lesson, _Response.Result_value);
                }
                else
                {
                    _Result.Result = 0;
                    _Result.Error_value = new CommonCustomError { ErrorCode = _Response.Error_value.ErrorCode, ErrorText = _Response.Error_value.ErrorText };
                    return _Result;
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                _Result.Result = 0;
                _Result.Error_value = new CommonCustomError { ErrorCode = 101, ErrorText = "Error in creating the lesson." };
            }
            return _Result;
        }

        #endregion

        #region series

        /// <summary>
        /// Takes a typed request holding the token and the series, so no form parsing is needed.
        /// This method has no catch block, so exceptions from the token check or the business layer
        /// propagate to the service host.
        /// </summary>
        public CommonServiceResponse<bool> AddSeries(CommonServiceRequestWithToken<SeriesViewModel> _Request)
        {
            logger.Info("CMService: AddSeries");
            CommonServiceResponse<bool> _Result = new CommonServiceResponse<bool>();
            // The token check comes first. Only when Result is greater than 0 is the series passed
            // on, together with the value the token resolved to.
            CommonServiceResponse<long> _Response = _UserBL.IsAuthenticationTokenValid(_Request.AuthenticationToken);
            if (_Response.Result > 0)
            {
                // Returns the business layer's response unchanged and passes the client address as
                // a separate argument instead of setting it on the model.
                return _LearnBL.AddSeries(_Request.RequestParam, _Response.Result_value, GetClientAddress());
            }
            else
            {
                _Result.Result = 0;
                // A rejected token returns the token check's own error code and text with Result
                // 0.
                _Result.Error_value = new CommonCustomError { ErrorCode = _Response.Error_value.ErrorCode, ErrorText = _Response.Error_value.ErrorText };
                return _Result;
            }
        }
        #endregion

    }
}
