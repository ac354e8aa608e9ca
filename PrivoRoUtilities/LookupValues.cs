/*
 * Gives the values zero and one names as enum members.
 */
namespace PrivoRo.Utilities
{
    public enum LookupValues
    {
        ZERO = 0,
        ONE = 1
    }
}
