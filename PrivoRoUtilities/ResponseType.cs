/*
 * Response outcome as an enum, with Failed as 0 and Success as 1.
 */
namespace PrivoRo.Utilities
{
    public enum ResponseType
    {
        Failed = 0,
        Success = 1
    }
}
