/*
 * Names a series membership record and carries an int status value for it.
 */
namespace PrivoRo.Models.Learn
{
    public class SeriesStudentsRequestViewModel
    {
        public long SeriesId { get; set; }
        public long UserJoinedSeriesId { get; set; }
        public int Status { get; set; }
    }
}
