/*
 * Error code numbers, starting at 101, for internal, fetch and missing data failures.
 */
namespace PrivoRo.Models.Common
{
    public enum CustomErrorCodes
    {
        Internal_Error = 101,
        Fetch_Failed = 102,
        Data_Not_Found = 103
    }
}
