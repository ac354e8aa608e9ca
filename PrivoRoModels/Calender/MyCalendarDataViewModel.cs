/*
 * The calendar split into today's, upcoming and earlier events, each list paged on its own.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Calender
{
    public class MyCalendarDataViewModel
    {
        public CommonPagingResultContainer<List<EventViewModel>> TodayEvents { get; set; }
        public CommonPagingResultContainer<List<EventViewModel>> UpcomingEvents { get; set; }
        public CommonPagingResultContainer<List<EventViewModel>> EarlierEvents { get; set; }
    }
}
