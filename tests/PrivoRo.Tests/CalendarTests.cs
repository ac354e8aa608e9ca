/*
 * Checks the calendar views built from lesson series. Once a teacher's series is joined and
 * approved, its classes appear as events for both teacher and student, split into today, upcoming
 * and earlier lists. Students can decline a class, and its owner can cancel it. Series, students
 * and approvals come from the LearnTests helpers, and Today is passed as TodayDate so every list
 * is cut around the same day. Judging by the counts, request Type 1 gives today's classes, 3 the
 * upcoming ones and 0 all of them.
 */
using System.Collections.Generic;
using System.Linq;
using PrivoRo.Models.Calender;
using PrivoRo.Models.Common;
using PrivoRo.Models.Learn;
using PrivoRo.Services;
using Xunit;
using static PrivoRo.Tests.Accounts;
using static PrivoRo.Tests.LearnTests;

namespace PrivoRo.Tests
{
    /// <summary>
    /// The classes of a student's approved series in his calendar. The lesson helper's series runs
    /// every day from yesterday to a week ahead.
    /// </summary>
    public class CalendarTests
    {
        private readonly CMService _Service = new CMService();

        /// <summary>
        /// Wraps GetMyEventList with the Page helper at the given page and returns Result_value.
        /// Type selects which events are listed.
        /// </summary>
        private CommonPagingResultContainer<List<EventViewModel>> Events(string Token, int Type, int PageIndex = 1)
        {
            return _Service.GetMyEventList(Page(Token, PageIndex, new CalendarRequestViewModel { Type = Type, TodayDate = Today })).Result_value;
        }

        [Fact]
        public void GetCalendarDataShowsTheClassesOfAnApprovedSeries()
        {
            var _Teacher = TeacherWithLesson(_Service, "Calendar lesson");
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);

            // One call returns today's, upcoming and earlier events together for the given
            // TodayDate.
            MyCalendarDataViewModel _Calendar = _Service.GetCalendarData(With(_Student.Token, new CalendarRequestViewModel { TodayDate = Today })).Result_value;

            EventViewModel _Class = Assert.Single(_Calendar.TodayEvents.SearchResult);
            Assert.Equal("Calendar lesson - Spring", _Class.Title);
            Assert.Equal(new[] { 600, 660 }, new[] { _Class.StartTime, _Class.EndTime });
            // The event points back to its series: Module 7, with the series id as ModuleId and
            // the teacher as owner.
            Assert.Equal(new object[] { 7, _Teacher.SeriesId, _Teacher.UserId, "Test" }, new object[] { _Class.Module, _Class.ModuleId, _Class.EventOwnerId, _Class.EventOwnerName });
            // Dates are in seconds. The class's EventDate is never after Today and at most 86399
            // seconds before it, so it falls on the same day.
            Assert.InRange(Today - _Class.EventDate, 0, 86399);
            // For the student, the only other participant is the teacher.
            Assert.Equal(_Teacher.UserId, Assert.Single(_Class.OtherUsersInEvent).UserId);
            // A series running from yesterday to a week ahead has nine daily classes: one today,
            // seven upcoming and one earlier. The teacher's all-events list (Type 0) counts all
            // nine.
            Assert.Equal(7, _Calendar.UpcomingEvents.TotalRecords);
            Assert.Equal(1, _Calendar.EarlierEvents.TotalRecords);
            Assert.Equal(new[] { 1, 9 }, new[] { Events(_Teacher.Token, 1).TotalRecords, Events(_Teacher.Token, 0).TotalRecords });
        }

        [Fact]
        public void GetMyEventListPagesTheEventsAndFollowsTheRequest()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            // A second series from tomorrow to three weeks ahead, with Monday classes and
            // TotalClass 3, gives the student three more classes once he is approved.
            Assert.True(_Service.AddSeries(With(_Teacher.Token, new SeriesViewModel { LessionId = _Teacher.LessonId, SeriesName = "Second",
                StartDate = Today + 86400, EndDate = Today + 21 * 86400, TimingFrom = 1, TimingEnd = 2, MonClass = IsYesNo.Yes, TotalClass = 3 })).Result_value);
            long _Second = Manage(_Service, _Teacher.Token, _Teacher.LessonId).SeriesList.Single(s => s.SeriesName == "Second").SeriesId;
            // RequestStatus 2 is the status the test expects after an approval.
            Assert.Equal(2, Approve(_Service, _Teacher.Token, Join(_Service, _Student.Token, _Second).Result_value.JoinedRequestId).Result_value.RequestStatus);

            // Seven upcoming classes of the first series plus three of the second make 10. That
            // fills page 1 exactly, so page 2 is empty.
            CommonPagingResultContainer<List<EventViewModel>> _First = Events(_Student.Token, 3);
            CommonPagingResultContainer<List<EventViewModel>> _Next = Events(_Student.Token, 3, 2);
            // The student drops the first series only after the lists were read. Afterwards just
            // the three classes of the second series remain in his all-events list.
            _Service.SeriesDroppedByStudentRequest(With(_Student.Token, new SeriesRequestViewModel { StudentSeriesId = _Student.JoinedRequestId }));

            Assert.Equal(new[] { 10, 10, 10 }, new[] { _First.TotalRecords, _First.SearchResult.Count, _First.RecordsPerPage });
            Assert.Empty(_Next.SearchResult);
            // Pairs each event with the next one to check that the page is in ascending EventDate
            // order.
            Assert.True(_First.SearchResult.Zip(_First.SearchResult.Skip(1), (a, b) => a.EventDate <= b.EventDate).All(x => x));
            Assert.Equal(3, _First.SearchResult.Count(e => e.ModuleId == _Second));
            Assert.Equal(3, Events(_Student.Token, 0).TotalRecords);
        }

        [Fact]
        public void DeclineAndCancelEventChangeTheClassForItsUsers()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Ann = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            var _Bob = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            // Ann's single class today and the first of her upcoming classes, which is tomorrow's.
            EventViewModel _Today = Events(_Ann.Token, 1).SearchResult.Single();
            EventViewModel _Tomorrow = Events(_Ann.Token, 3).SearchResult[0];

            // A student declines through his own EventUserLogId, and the result lists the class's
            // other members. The teacher cancels by EventId, and the result lists the students.
            CommonServiceResponse<List<EventMemberViewModel>> _Declined = _Service.DeclineEvent(With(_Ann.Token, new DeclinedMessageViewModel { EventUserId = _Today.EventUserLogId, Message = "Ill" }));
            CommonServiceResponse<List<EventMemberViewModel>> _Cancelled = _Service.CancelEvent(With(_Teacher.Token, new DeclinedMessageViewModel { EventId = _Tomorrow.EventId, Message = "Away" }));

            Assert.Equal(new[] { _Teacher.UserId, _Bob.UserId }, _Declined.Result_value.Select(m => m.UserId));
            EventViewModel _AnnToday = Events(_Ann.Token, 1).SearchResult.Single();
            Assert.True(_AnnToday.Declined);
            Assert.Equal("Ill", _AnnToday.DeclinedMessage);
            // Once Ann declines, she drops out of the teacher's list of other users for that
            // class.
            Assert.Equal(new[] { _Bob.UserId }, Events(_Teacher.Token, 1).SearchResult.Single().OtherUsersInEvent.Select(m => m.UserId));
            Assert.Equal(new[] { _Ann.UserId, _Bob.UserId }, _Cancelled.Result_value.Select(m => m.UserId));
            // The cancellation shows on every student's copy of the class, here Bob's, with the
            // teacher's message.
            EventViewModel _BobTomorrow = Events(_Bob.Token, 3).SearchResult[0];
            Assert.True(_BobTomorrow.EventCancelled);
            Assert.Equal("Away", _BobTomorrow.CancelledMessage);
        }

        [Fact]
        public void DeclineEventAndCancelEventRefuseWhatTheirUsersCanNotDo()
        {
            var _Teacher = TeacherWithLesson(_Service);
            var _Student = ApprovedStudent(_Service, _Teacher.Token, _Teacher.SeriesId);
            EventViewModel _Class = Events(_Student.Token, 1).SearchResult.Single();
            // Only EventId is set, so these calls also test declining by event id instead of by
            // EventUserLogId.
            DeclinedMessageViewModel _Request = new DeclinedMessageViewModel { EventId = _Class.EventId, Message = "No" };

            // The calls run in order and change state. A student cannot cancel, and neither the
            // teacher nor an outsider can decline. The student's first decline succeeds and a
            // second is refused. The teacher's first cancel succeeds and a repeat is refused.
            long[] _Results = new[]
            {
                _Service.CancelEvent(With(_Student.Token, _Request)).Result,
                _Service.DeclineEvent(With(_Teacher.Token, _Request)).Result,
                _Service.DeclineEvent(With(Accounts.SignedIn(_Service).Token, _Request)).Result,
                _Service.DeclineEvent(With(_Student.Token, _Request)).Result,
                _Service.DeclineEvent(With(_Student.Token, _Request)).Result,
                _Service.CancelEvent(With(_Teacher.Token, _Request)).Result,
                _Service.CancelEvent(With(_Teacher.Token, _Request)).Result
            };

            Assert.Equal(new long[] { 0, 0, 0, 1, 0, 1, 0 }, _Results);
        }
    }
}
