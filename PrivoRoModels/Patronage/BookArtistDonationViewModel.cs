/*
 * Books a donation for a module item, with a note and a start and end date held as longs.
 */
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Patronage
{
    public class BookArtistDonationViewModel
    {
        public CMModules Module { get; set; }
        public long ModuleId { get; set; }
        public string BookingNote { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        public long IsEndDateEntered { get; set; }
    }
}
