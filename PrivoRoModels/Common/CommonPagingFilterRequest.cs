/*
 * Paged request: page index and size, plus an operation-specific filter of type T.
 */
namespace PrivoRo.Models.Common
{
    public class CommonPagingFilterRequest<T>
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public T Filter { get; set; }
    }
}
