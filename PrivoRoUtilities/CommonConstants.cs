/*
 * Numeric codes for service results, the common error kinds and publish state, each an enum nested
 * in one static class.
 */
namespace PrivoRo.Utilities
{
    public static class CommonConstants
    {
        public enum ServiceOperationResult
        {
            Error = 0,
            SuccessWithValue = 1
        }

        public enum CommonErrorCodes
        {
            ExceptionError = 101,
            InvalidRequest = 102,
            NoDataFound = 103
        }

        public enum Publish
        {
            UnPublish = 0,
            Publish = 1
        }
    }
}
