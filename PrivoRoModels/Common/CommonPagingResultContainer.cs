/*
 * Paged result: the page of data as T, page index and size, total record count, LatestCount and
 * LuteBalance.
 */
namespace PrivoRo.Models.Common
{
    public class CommonPagingResultContainer<T>
    {
        public T SearchResult { get; set; }
        public int PageIndex { get; set; }
        public int RecordsPerPage { get; set; }
        public int TotalRecords { get; set; }
        public int LatestCount { get; set; }
        public double LuteBalance { get; set; }
    }
}
