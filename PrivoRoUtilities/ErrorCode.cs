/*
 * Numeric codes for three kinds of error, counting up from 101.
 */
namespace PrivoRo.Utilities
{
    public enum ErrorCode
    {
        UnknownError = 101,
        FetchDataFailed = 102,
        DataNotFound = 103
    }
}
