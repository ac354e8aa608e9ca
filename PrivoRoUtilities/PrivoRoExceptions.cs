/*
 * Integer error codes for a failed data fetch and a missing stored procedure.
 */
namespace PrivoRo.Utilities
{
    public static class PrivoRoExceptions
    {
        public const int ERROR_FETCHING_DATA = 102;
        public const int SP_NOT_AVAILABLE = 104;
    }
}
