/*
 * Declares no members, so each AdditionalInfo entry of a performance carries no data of its own.
 */
namespace PrivoRo.Models.Play
{
    public class AdditionalInfoViewModel
    {
    }
}
