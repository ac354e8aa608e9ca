/*
 * Holds an int ModuleId; request of the country, state and city list operations.
 */
namespace PrivoRo.Models.User
{
    public class FilterViewModel
    {
        public int ModuleId { get; set; }
    }
}
