/*
 * Yes/No flag where False and No are 0, and True and Yes are 1.
 */
namespace PrivoRo.Models.Common
{
    public enum IsYesNo
    {
        False = 0,
        No = 0,
        True = 1,
        Yes = 1
    }
}
