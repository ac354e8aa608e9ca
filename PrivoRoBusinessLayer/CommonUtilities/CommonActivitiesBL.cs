/*
 * Forwards a module deletion, named by a ModuleIdRequestModel, with the caller's user id to
 * CommonActivitiesDAL and returns its bool response unchanged.
 */
using PrivoRo.DataAccessLayer.CommonUtilities;
using PrivoRo.Models.Common;

namespace PrivoRo.BusinessLayer.CommonUtilities
{
    public class CommonActivitiesBL
    {
        private CommonActivitiesDAL _CommonActivitiesDAL;

        public CommonActivitiesBL()
        {
            _CommonActivitiesDAL = new CommonActivitiesDAL();
        }

        public CommonServiceResponse<bool> DeleteModuleDetail(ModuleIdRequestModel _Request, long UserId)
        {
            return _CommonActivitiesDAL.DeleteModuleDetail(_Request, UserId);
        }
    }
}
