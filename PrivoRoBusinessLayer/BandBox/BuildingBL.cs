/*
 * Building and room reads for BandBox: each method passes its arguments to the BuildingDAL made in
 * the constructor and returns its response unchanged.
 */
using System.Collections.Generic;
using PrivoRo.DataAccessLayer.BandBox;
using PrivoRo.Models.BandBox;
using PrivoRo.Models.Common;

namespace PrivoRo.BusinessLayer.BandBox
{
    public class BuildingBL
    {
        private BuildingDAL _BuildingDAL;

        public BuildingBL()
        {
            _BuildingDAL = new BuildingDAL();
        }

        /// <summary>
        /// Takes only the int building id, with no user id, unlike the two room reads below.
        /// </summary>
        public CommonServiceResponse<BuildingViewModel> BuildingDetail(int BuildingId)
        {
            return _BuildingDAL.BuildingDetail(BuildingId);
        }

        public CommonServiceResponse<List<RoomViewModel>> BuildingRoomList(int BuildingId, long UserId)
        {
            return _BuildingDAL.BuildingRoomList(BuildingId, UserId);
        }

        public CommonServiceResponse<List<RoomViewModel>> FilterRooms(RoomFilterRequestViewModel _Request, long UserId)
        {
            return _BuildingDAL.FilterRooms(_Request, UserId);
        }
    }
}
