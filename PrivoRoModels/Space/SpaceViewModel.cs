/*
 * Space input of AddSpace, answered with a long, and UpdateSpace, answered with a bool; contacts
 * and location go by id.
 */
using System.Collections.Generic;
using PrivoRo.Models.Common;

namespace PrivoRo.Models.Space
{
    public class SpaceViewModel
    {
        public long SpaceId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Area, capacity, timings and AvailableDate are strings here, while SpaceFilterViewModel
        /// filters capacity with ints.
        /// </summary>
        public string SpaceArea { get; set; }
        public string Capacity { get; set; }
        public IsYesNo WiFi { get; set; }
        public IsYesNo Parking { get; set; }
        public string TimingFrom { get; set; }
        public string TimingTo { get; set; }
        public long EmailAddressId { get; set; }
        public long PhoneNumberId { get; set; }
        public long LocationId { get; set; }
        public string AvailableDate { get; set; }
        /// <summary>
        /// The same SpaceRentViewModel entries that AdvancedSpaceViewModel answers with.
        /// </summary>
        public List<SpaceRentViewModel> RentDetail { get; set; }
    }
}
