/*
 * Row type for USP_GetCityList, holding one city with the StateId it belongs to.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class USP_GetCityList_Result
    {
        public int CityId { get; set; }
        public int StateId { get; set; }
        public string CityName { get; set; }
    }
}
