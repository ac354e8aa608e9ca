/*
 * One support team member of a building, listed in BuildingViewModel.SupportTeamList, with role,
 * contact details and picture URL.
 */
namespace PrivoRo.Models.BandBox
{
    public class BuildingSupportTeamViewModel
    {
        public int SupportTeamId { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string ProfilePicURL { get; set; }
    }
}
