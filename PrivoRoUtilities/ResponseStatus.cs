/*
 * A two-state status where Fail is 0 and Success is 1.
 */
namespace PrivoRo.Utilities
{
    public enum ResponseStatus
    {
        Fail = 0,
        Success = 1
    }
}
