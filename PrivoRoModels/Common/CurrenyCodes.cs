/*
 * Currency of a Money value; USD, numbered 1, is the only one.
 */
namespace PrivoRo.Models.Common
{
    public enum CurrenyCodes
    {
        USD = 1
    }
}
