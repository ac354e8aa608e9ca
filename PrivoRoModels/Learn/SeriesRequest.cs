/*
 * Actions on a series membership, numbered from 1, so the default value 0 matches no member.
 */
namespace PrivoRo.Models.Learn
{
    public enum SeriesRequest
    {
        join = 1,
        approve = 2,
        reject = 3,
        removebyteacher = 4,
        cancel = 5
    }
}
