/*
 * Wraps six stored database routines as typed methods on the Entity Framework context, so callers
 * pass ordinary nullable values instead of building command parameters. Each method turns its
 * input arguments into named ObjectParameter objects, using a typed empty parameter when an
 * argument is null, then hands them with the routine's name to the underlying
 * ObjectContext.ExecuteFunction. The create and update methods also take ObjectParameter objects
 * from the caller that the routine fills as outputs. The caller must build those before the call
 * and read their Value only after it returns.
 */
using System;
using System.Data.OleDb;
using System.Web;
using PrivoRo.Utilities;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace PrivoRo.DataAccessLayer.DataModel
{
    #region Context Override

    public partial class PrivoRoEntities : System.Data.Entity.DbContext
    {
        /// <summary>
        /// USP_CreateSeriesDetail
        /// </summary>
        public virtual int USP_CreateSeriesDetail(Nullable<long> userId, Nullable<long> lessonId, string seriesName, Nullable<long> locationId, Nullable<int> seriesStartDate, Nullable<int> seriesEndDate, Nullable<int> timingFrom, Nullable<int> timingEnd, Nullable<int> repeatTypeId, Nullable<bool> sun_Class, Nullable<bool> mon_Class, Nullable<bool> tue_Class, Nullable<bool> wed_Class, Nullable<bool> thu_Class, Nullable<bool> fri_Class, Nullable<bool> sat_Class, string daysPreference, Nullable<double> costPerClass, Nullable<double> seriesCost, Nullable<int> currencyId, Nullable<double> discount, Nullable<int> totalClasses, Nullable<bool> beatsAccepted, Nullable<int> beatsForClasses, Nullable<double> beatsPerClass, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The null test picks one of two ObjectParameter constructors. With a value, for
            // example userId = 42, the parameter carries 42 as a long. With null, the constructor
            // that takes a type leaves Value null but still declares long, so the routine receives
            // a database null; the type has to be given explicitly because there is no value to
            // take it from. The same pattern repeats for each input argument below.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));
            var lessonIdParameter = lessonId.HasValue ? new ObjectParameter("LessonId", lessonId) : new ObjectParameter("LessonId", typeof(long));
            // Strings are tested against null rather than with HasValue. Only null becomes a
            // database null, while an empty string is passed through as a value.
            var seriesNameParameter = seriesName != null ? new ObjectParameter("SeriesName", seriesName) : new ObjectParameter("SeriesName", typeof(string));
            var locationIdParameter = locationId.HasValue ? new ObjectParameter("LocationId", locationId) : new ObjectParameter("LocationId", typeof(long));
            // The start and end dates and the two timing values travel as plain integers and are
            // passed on unchanged. No range or ordering check happens here: an end of 5 with a
            // start of 10 is sent as is.
            var seriesStartDateParameter = seriesStartDate.HasValue ? new ObjectParameter("SeriesStartDate", seriesStartDate) : new ObjectParameter("SeriesStartDate", typeof(int));
            var seriesEndDateParameter = seriesEndDate.HasValue ? new ObjectParameter("SeriesEndDate", seriesEndDate) : new ObjectParameter("SeriesEndDate", typeof(int));
            var timingFromParameter = timingFrom.HasValue ? new ObjectParameter("TimingFrom", timingFrom) : new ObjectParameter("TimingFrom", typeof(int));
            var timingEndParameter = timingEnd.HasValue ? new ObjectParameter("TimingEnd", timingEnd) : new ObjectParameter("TimingEnd", typeof(int));
            var repeatTypeIdParameter = repeatTypeId.HasValue ? new ObjectParameter("RepeatTypeId", repeatTypeId) : new ObjectParameter("RepeatTypeId", typeof(int));
            // Each weekday has its own flag. A null flag is sent as a database null rather than
            // false, so null and false reach the routine as different values.
            var sun_ClassParameter = sun_Class.HasValue ? new ObjectParameter("Sun_Class", sun_Class) : new ObjectParameter("Sun_Class", typeof(bool));
            var mon_ClassParameter = mon_Class.HasValue ? new ObjectParameter("Mon_Class", mon_Class) : new ObjectParameter("Mon_Class", typeof(bool));
            var tue_ClassParameter = tue_Class.HasValue ? new ObjectParameter("Tue_Class", tue_Class) : new ObjectParameter("Tue_Class", typeof(bool));
            var wed_ClassParameter = wed_Class.HasValue ? new ObjectParameter("Wed_Class", wed_Class) : new ObjectParameter("Wed_Class", typeof(bool));
            var thu_ClassParameter = thu_Class.HasValue ? new ObjectParameter("Thu_Class", thu_Class) : new ObjectParameter("Thu_Class", typeof(bool));
            var fri_ClassParameter = fri_Class.HasValue ? new ObjectParameter("Fri_Class", fri_Class) : new ObjectParameter("Fri_Class", typeof(bool));
            var sat_ClassParameter = sat_Class.HasValue ? new ObjectParameter("Sat_Class", sat_Class) : new ObjectParameter("Sat_Class", typeof(bool));
            // DaysPreference is sent only by this create method; the update series method below
            // takes no such argument.
            var daysPreferenceParameter = daysPreference != null ? new ObjectParameter("DaysPreference", daysPreference) : new ObjectParameter("DaysPreference", typeof(string));
            // Money amounts are doubles, and CostPerClass, SeriesCost and Discount are each passed
            // as given. No arithmetic links them here, so agreement between per-class cost, total
            // classes and series cost is not enforced by this method.
            var costPerClassParameter = costPerClass.HasValue ? new ObjectParameter("CostPerClass", costPerClass) : new ObjectParameter("CostPerClass", typeof(double));
            var seriesCostParameter = seriesCost.HasValue ? new ObjectParameter("SeriesCost", seriesCost) : new ObjectParameter("SeriesCost", typeof(double));
            var currencyIdParameter = currencyId.HasValue ? new ObjectParameter("CurrencyId", currencyId) : new ObjectParameter("CurrencyId", typeof(int));
            var discountParameter = discount.HasValue ? new ObjectParameter("Discount", discount) : new ObjectParameter("Discount", typeof(double));
            var totalClassesParameter = totalClasses.HasValue ? new ObjectParameter("TotalClasses", totalClasses) : new ObjectParameter("TotalClasses", typeof(int));
            var beatsAcceptedParameter = beatsAccepted.HasValue ? new ObjectParameter("BeatsAccepted", beatsAccepted) : new ObjectParameter("BeatsAccepted", typeof(bool));
            var beatsForClassesParameter = beatsForClasses.HasValue ? new ObjectParameter("BeatsForClasses", beatsForClasses) : new ObjectParameter("BeatsForClasses", typeof(int));
            var beatsPerClassParameter = beatsPerClass.HasValue ? new ObjectParameter("BeatsPerClass", beatsPerClass) : new ObjectParameter("BeatsPerClass", typeof(double));
            // IPAddress is the last input before the caller's output parameters. The update series
            // method below takes no IP address.
            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // ExecuteFunction looks up the function import with this name on the context's default
            // container, so the name and the parameter names given above must match the model
            // exactly. The int returned is the affected-row count. result, errorCode and errorText
            // are filled in as outputs once the command completes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateSeriesDetail", userIdParameter, lessonIdParameter, seriesNameParameter, locationIdParameter, seriesStartDateParameter, seriesEndDateParameter, timingFromParameter, timingEndParameter, repeatTypeIdParameter, sun_ClassParameter, mon_ClassParameter, tue_ClassParameter, wed_ClassParameter, thu_ClassParameter, fri_ClassParameter, sat_ClassParameter, daysPreferenceParameter, costPerClassParameter, seriesCostParameter, currencyIdParameter, discountParameter, totalClassesParameter, beatsAcceptedParameter, beatsForClassesParameter, beatsPerClassParameter, iPAddressParameter, result, errorCode, errorText);
        }
        /// <summary>
        /// USP_UpdateLessonDetail
        /// </summary>
        public virtual int USP_UpdateLessonDetail(Nullable<long> userId, Nullable<long> lessonId, string lessonName, Nullable<int> categoryId, Nullable<int> subCategoryId, Nullable<int> levelId, Nullable<int> ageGroupId, string description, Nullable<bool> isPicChanged, string lessonPicURL, string lessonPicURL_T, string iPAddress, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The lesson update uses the same conversion: each null argument becomes a database
            // null of the matching type. A missing categoryId, for example, reaches the routine as
            // null rather than 0.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));
            var lessonIdParameter = lessonId.HasValue ? new ObjectParameter("LessonId", lessonId) : new ObjectParameter("LessonId", typeof(long));
            var lessonNameParameter = lessonName != null ? new ObjectParameter("LessonName", lessonName) : new ObjectParameter("LessonName", typeof(string));
            var categoryIdParameter = categoryId.HasValue ? new ObjectParameter("CategoryId", categoryId) : new ObjectParameter("CategoryId", typeof(int));
            var subCategoryIdParameter = subCategoryId.HasValue ? new ObjectParameter("SubCategoryId", subCategoryId) : new ObjectParameter("SubCategoryId", typeof(int));
            var levelIdParameter = levelId.HasValue ? new ObjectParameter("LevelId", levelId) : new ObjectParameter("LevelId", typeof(int));
            var ageGroupIdParameter = ageGroupId.HasValue ? new ObjectParameter("AgeGroupId", ageGroupId) : new ObjectParameter("AgeGroupId", typeof(int));
            var descriptionParameter = description != null ? new ObjectParameter("Description", description) : new ObjectParameter("Description", typeof(string));
            // IsPicChanged travels alongside the two picture URL strings, and all three are passed
            // as given. Nothing here ties the URLs to the flag, so sending new URLs with the flag
            // false or null is not blocked in this method.
            var isPicChangedParameter = isPicChanged.HasValue ? new ObjectParameter("IsPicChanged", isPicChanged) : new ObjectParameter("IsPicChanged", typeof(bool));
            // LessonPicURL and LessonPicURL_T have independent null checks, so one can be null
            // while the other carries a value.
            var lessonPicURLParameter = lessonPicURL != null ? new ObjectParameter("LessonPicURL", lessonPicURL) : new ObjectParameter("LessonPicURL", typeof(string));
            var lessonPicURL_TParameter = lessonPicURL_T != null ? new ObjectParameter("LessonPicURL_T", lessonPicURL_T) : new ObjectParameter("LessonPicURL_T", typeof(string));
            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // The call has the same shape as the series create. The return value is the
            // affected-row count, and result, errorCode and errorText come back through the
            // caller's ObjectParameter objects, which are passed last, after the inputs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateLessonDetail", userIdParameter, lessonIdParameter, lessonNameParameter, categoryIdParameter, subCategoryIdParameter, levelIdParameter, ageGroupIdParameter, descriptionParameter, isPicChangedParameter, lessonPicURLParameter, lessonPicURL_TParameter, iPAddressParameter, result, errorCode, errorText);
        }
        /// <summary>
        /// USP_UpdateSeriesDetail
        /// </summary>
        public virtual int USP_UpdateSeriesDetail(Nullable<long> userId, Nullable<long> seriesId, Nullable<long> lessonId, string seriesName, Nullable<long> locationId, Nullable<int> seriesStartDate, Nullable<int> seriesEndDate, Nullable<int> timingFrom, Nullable<int> timingEnd, Nullable<int> repeatTypeId, Nullable<bool> sun_Class, Nullable<bool> mon_Class, Nullable<bool> tue_Class, Nullable<bool> wed_Class, Nullable<bool> thu_Class, Nullable<bool> fri_Class, Nullable<bool> sat_Class, Nullable<double> costPerClass, Nullable<double> seriesCost, Nullable<int> currencyId, Nullable<double> discount, Nullable<int> totalClasses, Nullable<bool> beatsAccepted, Nullable<int> beatsForClasses, Nullable<double> beatsPerClass, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // Unlike the create method, this update also takes seriesId, passed right after
            // userId, while resending lessonId and every other series field. A null seriesId is
            // not rejected here and reaches the routine as a long-typed null.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));
            var seriesIdParameter = seriesId.HasValue ? new ObjectParameter("SeriesId", seriesId) : new ObjectParameter("SeriesId", typeof(long));
            var lessonIdParameter = lessonId.HasValue ? new ObjectParameter("LessonId", lessonId) : new ObjectParameter("LessonId", typeof(long));
            var seriesNameParameter = seriesName != null ? new ObjectParameter("SeriesName", seriesName) : new ObjectParameter("SeriesName", typeof(string));
            var locationIdParameter = locationId.HasValue ? new ObjectParameter("LocationId", locationId) : new ObjectParameter("LocationId", typeof(long));
            var seriesStartDateParameter = seriesStartDate.HasValue ? new ObjectParameter("SeriesStartDate", seriesStartDate) : new ObjectParameter("SeriesStartDate", typeof(int));
            var seriesEndDateParameter = seriesEndDate.HasValue ? new ObjectParameter("SeriesEndDate", seriesEndDate) : new ObjectParameter("SeriesEndDate", typeof(int));
            var timingFromParameter = timingFrom.HasValue ? new ObjectParameter("TimingFrom", timingFrom) : new ObjectParameter("TimingFrom", typeof(int));
            var timingEndParameter = timingEnd.HasValue ? new ObjectParameter("TimingEnd", timingEnd) : new ObjectParameter("TimingEnd", typeof(int));
            var repeatTypeIdParameter = repeatTypeId.HasValue ? new ObjectParameter("RepeatTypeId", repeatTypeId) : new ObjectParameter("RepeatTypeId", typeof(int));
            var sun_ClassParameter = sun_Class.HasValue ? new ObjectParameter("Sun_Class", sun_Class) : new ObjectParameter("Sun_Class", typeof(bool));
            var mon_ClassParameter = mon_Class.HasValue ? new ObjectParameter("Mon_Class", mon_Class) : new ObjectParameter("Mon_Class", typeof(bool));
            var tue_ClassParameter = tue_Class.HasValue ? new ObjectParameter("Tue_Class", tue_Class) : new ObjectParameter("Tue_Class", typeof(bool));
            var wed_ClassParameter = wed_Class.HasValue ? new ObjectParameter("Wed_Class", wed_Class) : new ObjectParameter("Wed_Class", typeof(bool));
            var thu_ClassParameter = thu_Class.HasValue ? new ObjectParameter("Thu_Class", thu_Class) : new ObjectParameter("Thu_Class", typeof(bool));
            var fri_ClassParameter = fri_Class.HasValue ? new ObjectParameter("Fri_Class", fri_Class) : new ObjectParameter("Fri_Class", typeof(bool));
            var sat_ClassParameter = sat_Class.HasValue ? new ObjectParameter("Sat_Class", sat_Class) : new ObjectParameter("Sat_Class", typeof(bool));
            // The update carries the same cost, currency, discount, class-count and beats values
            // as the create method, each converted with the same null rule, but it has no
            // DaysPreference or IPAddress argument.
            var costPerClassParameter = costPerClass.HasValue ? new ObjectParameter("CostPerClass", costPerClass) : new ObjectParameter("CostPerClass", typeof(double));
            var seriesCostParameter = seriesCost.HasValue ? new ObjectParameter("SeriesCost", seriesCost) : new ObjectParameter("SeriesCost", typeof(double));
            var currencyIdParameter = currencyId.HasValue ? new ObjectParameter("CurrencyId", currencyId) : new ObjectParameter("CurrencyId", typeof(int));
            var discountParameter = discount.HasValue ? new ObjectParameter("Discount", discount) : new ObjectParameter("Discount", typeof(double));
            var totalClassesParameter = totalClasses.HasValue ? new ObjectParameter("TotalClasses", totalClasses) : new ObjectParameter("TotalClasses", typeof(int));
            var beatsAcceptedParameter = beatsAccepted.HasValue ? new ObjectParameter("BeatsAccepted", beatsAccepted) : new ObjectParameter("BeatsAccepted", typeof(bool));
            var beatsForClassesParameter = beatsForClasses.HasValue ? new ObjectParameter("BeatsForClasses", beatsForClasses) : new ObjectParameter("BeatsForClasses", typeof(int));
            var beatsPerClassParameter = beatsPerClass.HasValue ? new ObjectParameter("BeatsPerClass", beatsPerClass) : new ObjectParameter("BeatsPerClass", typeof(double));

            // This argument list has one more id and two fewer inputs than the create call. It has
            // to stay in step with this function import's parameters, not with the create
            // routine's.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateSeriesDetail", userIdParameter, seriesIdParameter, lessonIdParameter, seriesNameParameter, locationIdParameter, seriesStartDateParameter, seriesEndDateParameter, timingFromParameter, timingEndParameter, repeatTypeIdParameter, sun_ClassParameter, mon_ClassParameter, tue_ClassParameter, wed_ClassParameter, thu_ClassParameter, fri_ClassParameter, sat_ClassParameter, costPerClassParameter, seriesCostParameter, currencyIdParameter, discountParameter, totalClassesParameter, beatsAcceptedParameter, beatsForClassesParameter, beatsPerClassParameter, result, errorCode, errorText);
        }
        /// <summary>
        /// USP_DeleteLessonDetail
        /// </summary>
        public virtual int USP_DeleteLessonDetail(Nullable<long> userId, Nullable<long> lessonId)
        {
            // Delete takes only the two ids and no output parameters, so the int returned by
            // ExecuteFunction is the only feedback the caller gets.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));
            var lessonIdParameter = lessonId.HasValue ? new ObjectParameter("LessonId", lessonId) : new ObjectParameter("LessonId", typeof(long));

            // A null lessonId is not rejected here; it reaches the routine as a database null, and
            // the routine's handling of it decides the returned count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteLessonDetail", userIdParameter, lessonIdParameter);
        }

        /// <summary>
        /// USP_DeleteSeriesDetail
        /// </summary>
        public virtual int USP_DeleteSeriesDetail(Nullable<long> userId, Nullable<long> seriesId)
        {
            // Mirrors the lesson delete: userId and seriesId are each converted with the same
            // typed-null rule.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));
            var seriesIdParameter = seriesId.HasValue ? new ObjectParameter("SeriesId", seriesId) : new ObjectParameter("SeriesId", typeof(long));

            // As with the lesson delete, there is no result or error output, so callers can only
            // inspect the returned int.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteSeriesDetail", userIdParameter, seriesIdParameter);
        }


        /// <summary>
        /// USP_CreateUserTeacherProfile
        /// </summary>
        public virtual int USP_CreateUserTeacherProfile(Nullable<long> userId, string teacherName, string description, Nullable<int> teachingSince, string skillsXML, Nullable<int> expertiseTypeId, Nullable<long> emailId, Nullable<long> phoneNumberId, Nullable<bool> openForPrivateLesson, string iPAddress, Nullable<bool> useProfilePic, string profilePicURL, string profileImageURL_T, ObjectParameter teacherProfileId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            // The same conversion rule, laid out over several lines. A null userId still produces
            // a long-typed parameter with a null value.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var teacherNameParameter = teacherName != null ?
                new ObjectParameter("TeacherName", teacherName) :
                new ObjectParameter("TeacherName", typeof(string));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));


            var teachingSinceParameter = teachingSince.HasValue ?
                new ObjectParameter("TeachingSince", teachingSince) :
                new ObjectParameter("TeachingSince", typeof(int));

            // SkillsXML is a single string parameter. This method neither builds nor checks its
            // text: it passes the string as given, or a database null when it is null.
            var skillsXMLParameter = skillsXML != null ?
                new ObjectParameter("SkillsXML", skillsXML) :
                new ObjectParameter("SkillsXML", typeof(string));

            var expertiseTypeIdParameter = expertiseTypeId.HasValue ?
                new ObjectParameter("ExpertiseTypeId", expertiseTypeId) :
                new ObjectParameter("ExpertiseTypeId", typeof(int));

            // EmailId and PhoneNumberId are long ids, not address or number text, and each is
            // converted with the typed-null rule.
            var emailIdParameter = emailId.HasValue ?
                new ObjectParameter("EmailId", emailId) :
                new ObjectParameter("EmailId", typeof(long));

            var phoneNumberIdParameter = phoneNumberId.HasValue ?
                new ObjectParameter("PhoneNumberId", phoneNumberId) :
                new ObjectParameter("PhoneNumberId", typeof(long));

            var openForPrivateLessonParameter = openForPrivateLesson.HasValue ?
                new ObjectParameter("OpenForPrivateLesson", openForPrivateLesson) :
                new ObjectParameter("OpenForPrivateLesson", typeof(bool));

            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));

            // UseProfilePic is a nullable flag sent next to the two profile picture URL strings.
            // As in the lesson update, the flag and the URLs are passed independently of each
            // other.
            var useProfilePicParameter = useProfilePic.HasValue ?
                new ObjectParameter("UseProfilePic", useProfilePic) :
                new ObjectParameter("UseProfilePic", typeof(bool));


            var profilePicURLParameter = profilePicURL != null ?
                new ObjectParameter("ProfilePicURL", profilePicURL) :
                new ObjectParameter("ProfilePicURL", typeof(string));

            var profileImageURL_TParameter = profileImageURL_T != null ?
                new ObjectParameter("ProfileImageURL_T", profileImageURL_T) :
                new ObjectParameter("ProfileImageURL_T", typeof(string));


            // This routine's outputs differ from the others. Instead of a result parameter, the
            // caller supplies teacherProfileId alongside errorCode and errorText and reads it
            // after the call. The int returned is still the affected-row count.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateUserTeacherProfile",
                userIdParameter, teacherNameParameter, descriptionParameter, teachingSinceParameter, skillsXMLParameter, expertiseTypeIdParameter, emailIdParameter, phoneNumberIdParameter, openForPrivateLessonParameter, iPAddressParameter, useProfilePicParameter, profilePicURLParameter, profileImageURL_TParameter, teacherProfileId, errorCode, errorText);
        }

    }

    #endregion Context Override
}
