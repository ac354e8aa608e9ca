/*
 * Gender numbered from 1; 0 is not a named value.
 */
namespace PrivoRo.Models.Common
{
    public enum Gender
    {
        Male = 1,
        Female = 2,
        Other = 3
    }
}
