/*
 * Result codes as plain int constants: Error is 0 and Success is 1.
 */
namespace PrivoRo.Utilities
{
    public static class ResultType
    {
        public const int Error = 0;
        public const int Success = 1;
    }
}
